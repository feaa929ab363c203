/*
 * Fetches one archived attachment's raw bytes by message id, name and size.
 */
using ErgoRestLib.Api;
using ErgoRestLib.Client;
using ErgoRestLib.Model;
using log4net;

namespace BriteLix.RestServices
{
    public interface IAttachmentDownloadService
    {
        byte[] Download(string messageId, string attachmentName, long size, bool useNewApi);
    }
}

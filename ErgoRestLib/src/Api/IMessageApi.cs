/*
 * MessageApi implements these over HTTP, throwing ApiException on a null id, on status 0, or on
 * status 400 and above.
 */
using ErgoRestLib.Model;


namespace ErgoRestLib.Api
{
    public interface IMessageApi
    {
        void MessagesDownloadIdGet(string id);
        void MessagesForwardIdPost(string id, string to);
        void MessagesPrintIdGet(string id);
        void MessagesRestoreIdGet(string id);
        MessagePage MessagesSearchPost(long? offset, long? size, SearchQuery data);
        bool MessagesVerifyIdGet(string id);
        Message MessagesIdGet(string id);
        /// <summary>
        /// With useNewApi set, the request is a POSTed body; otherwise the escaped name and the
        /// size go into a GET path.
        /// </summary>
        byte[] MessagesAttachmentGet(string id, string attachmentName, long size, bool useNewApi);
        MessagePage SavedsearchesIdRunGet(long? id);
    }
}

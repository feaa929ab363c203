/*
 * Pages through search hits within one archive folder, by offset and size.
 */
using ErgoRestLib.Api;
using ErgoRestLib.Model;

namespace BriteLix.RestServices
{
    public interface IFolderMessagesSearchService
    {
        MessagePage Search(long? folderId, long? offset, long? size, SearchQuery query);
    }
}

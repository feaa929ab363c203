/*
 * The same paged search as the folder variant, but without a folder id.
 */
using ErgoRestLib.Api;
using ErgoRestLib.Model;

namespace BriteLix.RestServices
{
    public interface IMessagesSearchService
    {
        MessagePage Search(long? offset, long? size, SearchQuery query);
    }
}

/*
 * SavedSearchApi implements these over HTTP; calls taking an id throw ApiException when it is
 * null, and a null offset or size is left out of the query.
 */
using ErgoRestLib.Model;
using System.Collections.Generic;


namespace ErgoRestLib.Api
{
    public interface ISavedSearchApi
    {
        List<SavedSearch> RecentSearchesGet();
        List<SavedSearch> SavedSearchesGet();
        SavedSearch SavedSearchesPost(SavedSearchReq data);
        SavedSearch SavedSearchesIdGet(long? id);
        SavedSearch SavedSearchesIdPut(long? id, SavedSearchReq data);
        void SavedSearchesIdDelete(long? id);
        MessagePage SavedSearchesIdRunGet(long? id, long? offset, long? size);
    }
}

/*
 * Declares create, read, update and delete calls for keyword lists, with each single-list call
 * addressed by a nullable numeric id.
 */
using ErgoRestLib.Model;
using System.Collections.Generic;


namespace ErgoRestLib.Api
{
    public interface IKeywordListApi
    {
        List<KeywordList> KeywordListsGet();
        KeywordList KeywordListsPost(KeywordList data);
        KeywordList KeywordListsIdGet(long? id);
        KeywordList KeywordListsIdPut(long? id, KeywordList data);
        void KeywordListsIdDelete(long? id);
    }
}

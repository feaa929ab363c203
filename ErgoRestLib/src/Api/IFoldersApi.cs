/*
 * Lists folders and returns a page of one folder's messages, either all of them or only those
 * matching a search query.
 */
using ErgoRestLib.Model;
using System.Collections.Generic;


namespace ErgoRestLib.Api
{
    public interface IFoldersApi
    {
        List<UserFolder> FoldersGet();
        MessagePage FoldersFolderIdMessagesGet(long? folderId, long? offset, long? size);
        MessagePage FolderMessagesSearchPost(long? folderId, long? offset, long? size, SearchQuery data);
    }
}

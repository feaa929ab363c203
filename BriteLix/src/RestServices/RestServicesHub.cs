/*
 * Builds archive services over an ApiClient. Each Get method wraps a new generated API object
 * (MessageApi or FoldersApi) in a private adapter, and the adapter passes every call straight
 * through, so callers depend only on the service interfaces. Nothing is cached, and every call
 * returns a fresh service and API object.
 */
using ErgoRestLib.Api;
using ErgoRestLib.Client;
using ErgoRestLib.Model;

namespace BriteLix.RestServices
{
    /// <summary>
    /// Hands out the archive services that the add-in calls, each over the given API client.
    /// </summary>
    public static class RestServicesHub
    {
        public static IMessagesSearchService GetMessagesSearchService(ApiClient apiClient) =>
            new MessagesSearchService(new MessageApi(apiClient));

        public static IFolderMessagesSearchService GetFolderMessagesSearchService(ApiClient apiClient) =>
            new FolderMessagesSearchService(new FoldersApi(apiClient));

        public static IAttachmentDownloadService GetAttachmentDownloadService(ApiClient apiClient) =>
            new AttachmentDownloadService(new MessageApi(apiClient));

        private class MessagesSearchService : IMessagesSearchService
        {
            private readonly IMessageApi _api;

            public MessagesSearchService(IMessageApi api) { _api = api; }

            public MessagePage Search(long? offset, long? size, SearchQuery query) =>
                _api.MessagesSearchPost(offset, size, query);
        }

        private class FolderMessagesSearchService : IFolderMessagesSearchService
        {
            private readonly IFoldersApi _api;

            public FolderMessagesSearchService(IFoldersApi api) { _api = api; }

            /// <summary>
            /// The folder id comes first, ahead of offset and size, which is the order
            /// FolderMessagesSearchPost takes them in.
            /// </summary>
            public MessagePage Search(long? folderId, long? offset, long? size, SearchQuery query) =>
                _api.FolderMessagesSearchPost(folderId, offset, size, query);
        }

        private class AttachmentDownloadService : IAttachmentDownloadService
        {
            private readonly IMessageApi _api;

            public AttachmentDownloadService(IMessageApi api) { _api = api; }

            /// <summary>
            /// The expected size and the useNewApi flag are passed on unchanged. The adapter adds
            /// no checking or catching, so any exception from the API reaches the caller.
            /// </summary>
            public byte[] Download(string messageId, string attachmentName, long size, bool useNewApi) =>
                _api.MessagesAttachmentGet(messageId, attachmentName, size, useNewApi);
        }
    }
}

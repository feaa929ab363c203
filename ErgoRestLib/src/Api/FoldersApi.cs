using System;
using System.Collections.Generic;
using RestSharp;
using ErgoRestLib.Client;
using ErgoRestLib.Model;

namespace ErgoRestLib.Api
{
    /// <summary>
    /// Lists the user's folders and pages or searches the messages in one of them.
    /// </summary>
    public class FoldersApi : IFoldersApi
    {
        public FoldersApi(ApiClient apiClient)
        {
            ApiClient = apiClient;
        }

        /// <summary>
        /// Gets or sets the API client.
        /// This defines the base path and serialization.
        /// </summary>
        /// <value>An instance of the ApiClient</value>
        public ApiClient ApiClient { get; set; }

        /// <summary>
        /// Lists the user's folders.
        /// </summary>
        /// <returns>List&lt;UserFolder&gt;</returns>
        public List<UserFolder> FoldersGet()
        {
            var resourcePath = "/folders";

            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.GET, queryParams, null, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling FoldersGet: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling FoldersGet: " + response.ErrorMessage, response.ErrorMessage);

            return (List<UserFolder>) ApiClient.Deserialize(response.Content, typeof(List<UserFolder>), response.Headers);
        }

        /// <summary>
        /// Pages through the messages in one folder.
        /// </summary>
        /// <param name="folderId">Folder identifier.</param>
        /// <param name="offset">Pagination offset.</param>
        /// <param name="size">Number of messages to return.</param>
        /// <returns>MessagePage</returns>
        public MessagePage FoldersFolderIdMessagesGet(long? folderId, long? offset, long? size)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null)
                throw new ApiException(400, "Missing required parameter 'folderId' when calling FoldersFolderIdMessagesGet");

            var resourcePath = "/folders/{folderId}/messages";
            resourcePath = resourcePath.Replace("{" + "folderId" + "}", ApiClient.ParameterToString(folderId));

            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            if (offset != null) queryParams.Add("offset", ApiClient.ParameterToString(offset)); // query parameter
            if (size != null) queryParams.Add("size", ApiClient.ParameterToString(size)); // query parameter

            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.GET, queryParams, null, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling FoldersFolderIdMessagesGet: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling FoldersFolderIdMessagesGet: " + response.ErrorMessage, response.ErrorMessage);

            return (MessagePage) ApiClient.Deserialize(response.Content, typeof(MessagePage), response.Headers);
        }

        /// <summary>
        /// Searches for messages within one folder.
        /// </summary>
        /// <param name="folderId">Folder identifier.</param>
        /// <param name="offset">Pagination offset.</param>
        /// <param name="size">Number of messages to return.</param>
        /// <param name="data">Search query.</param>
        /// <returns>MessagePage</returns>
        public MessagePage FolderMessagesSearchPost(long? folderId, long? offset, long? size, SearchQuery data)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null)
                throw new ApiException(400, "Missing required parameter 'folderId' when calling FolderMessagesSearchPost");

            var resourcePath = "/folders/{folderId}/messages/search";
            resourcePath = resourcePath.Replace("{" + "folderId" + "}", ApiClient.ParameterToString(folderId));

            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            if (offset != null) queryParams.Add("offset", ApiClient.ParameterToString(offset)); // query parameter
            if (size != null) queryParams.Add("size", ApiClient.ParameterToString(size)); // query parameter
            var postBody = ApiClient.Serialize(data); // http body (model) parameter

            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling FolderMessagesSearchPost: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling FolderMessagesSearchPost: " + response.ErrorMessage, response.ErrorMessage);

            return (MessagePage) ApiClient.Deserialize(response.Content, typeof(MessagePage), response.Headers);
        }
    }
}

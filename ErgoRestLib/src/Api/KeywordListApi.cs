using System;
using System.Collections.Generic;
using RestSharp;
using ErgoRestLib.Client;
using ErgoRestLib.Model;

namespace ErgoRestLib.Api
{
    /// <summary>
    /// Creates, reads, updates and deletes keyword lists.
    /// </summary>
    public class KeywordListApi : IKeywordListApi
    {
        public KeywordListApi(ApiClient apiClient)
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
        /// Lists the keyword lists.
        /// </summary>
        /// <returns>List&lt;KeywordList&gt;</returns>
        public List<KeywordList> KeywordListsGet()
        {
            var response = Call("KeywordListsGet", "/keywordlists", Method.GET, null);
            return (List<KeywordList>) ApiClient.Deserialize(response.Content, typeof(List<KeywordList>), response.Headers);
        }

        /// <summary>
        /// Creates a keyword list.
        /// </summary>
        /// <param name="data">The keyword list.</param>
        /// <returns>KeywordList</returns>
        public KeywordList KeywordListsPost(KeywordList data)
        {
            var response = Call("KeywordListsPost", "/keywordlists", Method.POST, ApiClient.Serialize(data));
            return (KeywordList) ApiClient.Deserialize(response.Content, typeof(KeywordList), response.Headers);
        }

        /// <summary>
        /// Retrieves a keyword list.
        /// </summary>
        /// <param name="id">Keyword list identifier.</param>
        /// <returns>KeywordList</returns>
        public KeywordList KeywordListsIdGet(long? id)
        {
            var response = Call("KeywordListsIdGet", IdPath("KeywordListsIdGet", id), Method.GET, null);
            return (KeywordList) ApiClient.Deserialize(response.Content, typeof(KeywordList), response.Headers);
        }

        /// <summary>
        /// Replaces a keyword list.
        /// </summary>
        /// <param name="id">Keyword list identifier.</param>
        /// <param name="data">The keyword list.</param>
        /// <returns>KeywordList</returns>
        public KeywordList KeywordListsIdPut(long? id, KeywordList data)
        {
            var response = Call("KeywordListsIdPut", IdPath("KeywordListsIdPut", id), Method.PUT, ApiClient.Serialize(data));
            return (KeywordList) ApiClient.Deserialize(response.Content, typeof(KeywordList), response.Headers);
        }

        /// <summary>
        /// Deletes a keyword list.
        /// </summary>
        /// <param name="id">Keyword list identifier.</param>
        public void KeywordListsIdDelete(long? id)
        {
            Call("KeywordListsIdDelete", IdPath("KeywordListsIdDelete", id), Method.DELETE, null);
        }

        private string IdPath(string operation, long? id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling " + operation);
            return "/keywordlists/{id}".Replace("{" + "id" + "}", ApiClient.ParameterToString(id));
        }

        private IRestResponse Call(string operation, string resourcePath, Method method, string postBody)
        {
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                method, queryParams, postBody, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling " + operation + ": " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling " + operation + ": " + response.ErrorMessage, response.ErrorMessage);
            return response;
        }
    }
}

using System;
using System.Collections.Generic;
using RestSharp;
using ErgoRestLib.Client;
using ErgoRestLib.Model;

namespace ErgoRestLib.Api
{
    /// <summary>
    /// Saved Search API
    /// </summary>
    public class SavedSearchApi : ISavedSearchApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SavedSearchApi"/> class.
        /// </summary>
        /// <param name="apiClient"> an instance of ApiClient</param>
        public SavedSearchApi(ApiClient apiClient)
        {
            // The client is stored without a null check; the same client instance may be shared
            // with MessageApi.
            ApiClient = apiClient;
        }

        /// <summary>
        /// Gets or sets the API client.
        /// This defines the base path and serialization.
        /// </summary>
        /// <value>An instance of the ApiClient</value>
        public ApiClient ApiClient { get; set; }


        /// <summary>
        /// Lists the most recent searchs.
        /// </summary>
        /// <returns>List&lt;SavedSearch&gt;</returns>
        public List<SavedSearch> RecentSearchesGet()
        {
            // create path and map variables
            var resourcePath = "/recentsearches";
            // No path tokens are used; the list comes back as JSON and is deserialized below.
            resourcePath = resourcePath.Replace("{format}", "json");

            // query params
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            // authentication (internalApiKey) required

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.GET, queryParams, null, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            // In this class the exception message carries the response body, where MessageApi puts
            // the status code instead.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling RecentSearchesGet: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling RecentSearchesGet: " + response.ErrorMessage, response.ErrorMessage);

            // The result is deserialized directly into a list, so an empty JSON array gives an
            // empty list.
            return (List<SavedSearch>) ApiClient.Deserialize(response.Content, typeof(List<SavedSearch>), response.Headers);
        }

        /// <summary>
        /// Lists user&#39;s saved searches.
        /// </summary>
        /// <returns>List&lt;SavedSearch&gt;</returns>
        public List<SavedSearch> SavedSearchesGet ()
        {
            // create path and map variables
            var resourcePath = "/savedsearches";
            // This route serves both GET (list) and POST (create), telling them apart by method.
            resourcePath = resourcePath.Replace("{format}", "json");

            // query params
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            // authentication (internalApiKey) required

            // make the HTTP request
            IRestResponse response = (IRestResponse) ApiClient.CallApi(resourcePath,
                Method.GET, queryParams, null, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            // Status 0 means the request got no HTTP response, so the transport error message is
            // used.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling SavedSearchesGet: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling SavedSearchesGet: " + response.ErrorMessage, response.ErrorMessage);

            // The result is the user's saved searches as returned, in server order.
            return (List<SavedSearch>) ApiClient.Deserialize(response.Content, typeof(List<SavedSearch>), response.Headers);
        }

        /// <summary>
        /// Creates a new saved search.
        /// </summary>
        /// <param name="data">Search preferences.</param>
        /// <returns>SavedSearch</returns>
        public SavedSearch SavedSearchesPost(SavedSearchReq data)
        {
            // create path and map variables
            var resourcePath = "/savedsearches";
            // The route is the same as the list call; POST with a body creates a new saved search.
            resourcePath = resourcePath.Replace("{format}", "json");

            // query params
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // The request model SavedSearchReq is what gets sent, while the created SavedSearch is
            // what comes back.
            var postBody = ApiClient.Serialize(data); // http body (model) parameter

            // authentication (internalApiKey) required

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling SavedSearchesPost: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling SavedSearchesPost: " + response.ErrorMessage, response.ErrorMessage);

            // The returned object is the server's copy, which may include the assigned identifier.
            return (SavedSearch) ApiClient.Deserialize(response.Content, typeof(SavedSearch), response.Headers);
        }

        /// <summary>
        /// Retrieves a saved search.
        /// </summary>
        /// <param name="id">Saved search identifier.</param>
        /// <returns>SavedSearch</returns>
        public SavedSearch SavedSearchesIdGet(long? id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SavedSearchesIdGet");

            // create path and map variables
            var resourcePath = "/savedsearches/{id}";
            resourcePath = resourcePath.Replace("{format}", "json");
            // The long id is rendered as decimal text in the path, for example 42 gives
            // "/savedsearches/42".
            resourcePath = resourcePath.Replace("{" + "id" + "}", ApiClient.ParameterToString(id));

            // query params
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            // authentication (internalApiKey) required

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.GET, queryParams, null, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            // Any status from 400 upward throws, with the body text in the message.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling SavedSearchesIdGet: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling SavedSearchesIdGet: " + response.ErrorMessage, response.ErrorMessage);

            // The result is deserialized as a single SavedSearch.
            return (SavedSearch) ApiClient.Deserialize(response.Content, typeof(SavedSearch), response.Headers);
        }

        /// <summary>
        /// Updates a saved search.
        /// </summary>
        /// <param name="id">Saved search identifier.</param>
        /// <param name="data">Search preferences.</param>
        /// <returns>SavedSearch</returns>
        public SavedSearch SavedSearchesIdPut(long? id, SavedSearchReq data)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SavedSearchesIdPut");

            // create path and map variables
            var resourcePath = "/savedsearches/{id}";
            // The id and data are checked separately: a null id throws before sending, while null
            // data is passed straight to the serializer.
            resourcePath = resourcePath.Replace("{format}", "json");
            resourcePath = resourcePath.Replace("{" + "id" + "}", ApiClient.ParameterToString(id));

            // query params
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // The whole SavedSearchReq is sent with PUT, so the body stands for the full saved
            // search, not a partial change.
            var postBody = ApiClient.Serialize(data); // http body (model) parameter

            // authentication (internalApiKey) required

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.PUT, queryParams, postBody, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            // Errors are raised before deserializing, so a failed update never returns a half-read
            // object.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling SavedSearchesIdPut: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling SavedSearchesIdPut: " + response.ErrorMessage, response.ErrorMessage);

            // The updated search as stored by the server is returned.
            return (SavedSearch) ApiClient.Deserialize(response.Content, typeof(SavedSearch), response.Headers);
        }

        /// <summary>
        /// Deletes a saved search.
        /// </summary>
        /// <param name="id">Saved search identifier.</param>
        public void SavedSearchesIdDelete(long? id)
        {
            // verify the required parameter "id" is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SavedSearchesIdDelete");

            // create path and map variables
            var resourcePath = "/savedsearches/{id}";
            resourcePath = resourcePath.Replace("{format}", "json");
            // DELETE carries no body; only the id in the path names the target.
            resourcePath = resourcePath.Replace("{" + "id" + "}", ApiClient.ParameterToString(id));

            // query params
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            // authentication (internalApiKey) required

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.DELETE, queryParams, null, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            // A status below 400 other than 0 counts as a completed delete.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException ((int)response.StatusCode, "Error calling SavedSearchesIdDelete: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException ((int)response.StatusCode, "Error calling SavedSearchesIdDelete: " + response.ErrorMessage, response.ErrorMessage);

            // Nothing is returned, so a call that does not throw is the only sign of success.
            return;
        }

        /// <summary>
        /// Runs a saved search.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="offset">Pagination offset.</param>
        /// <param name="size">Number of messages to return.</param>
        /// <returns>MessagePage</returns>
        public MessagePage SavedSearchesIdRunGet(long? id, long? offset, long? size)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SavedSearchesIdRunGet");

            // create path and map variables
            var resourcePath = "/savedsearches/{id}/run";
            resourcePath = resourcePath.Replace("{format}", "json");
            // This is the same route as MessageApi.SavedsearchesIdRunGet, but here paging can be
            // given.
            resourcePath = resourcePath.Replace("{" + "id" + "}", ApiClient.ParameterToString(id));

            // query params
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            // A null offset or size is left out of the query, so the server default applies to
            // that value.
            if (offset != null) queryParams.Add("offset", ApiClient.ParameterToString(offset)); // query parameter
            if (size != null) queryParams.Add("size", ApiClient.ParameterToString(size)); // query parameter

            // authentication (internalApiKey) required

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.GET, queryParams, null, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling SavedSearchesIdRunGet: " + response.Content, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling SavedSearchesIdRunGet: " + response.ErrorMessage, response.ErrorMessage);

            // The page is deserialized as MessagePage, the same shape as an ad-hoc search.
            return (MessagePage) ApiClient.Deserialize(response.Content, typeof(MessagePage), response.Headers);
        }

        /// <summary>
        /// This sets BasePath on the shared client, so it affects every API object built with that
        /// client.
        /// </summary>
        public void SetBasePath(String basePath)
        {
            this.ApiClient.BasePath = basePath;
        }

        /// <summary>
        /// The argument is not read; the value returned is the client's current base path.
        /// </summary>
        public String GetBasePath(String basePath)
        {
            return this.ApiClient.BasePath;
        }
    }
}

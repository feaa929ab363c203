using System;
using System.Collections.Generic;
using RestSharp;
using ErgoRestLib.Client;
using ErgoRestLib.Model;

namespace ErgoRestLib.Api
{
    /// <summary>
    /// Provides information and action on messages.
    /// </summary>  
    public class MessageApi : IMessageApi
    {
        /// <summary>
        /// The client is stored without a null check, so a null client only fails at the first call
        /// that uses it.
        /// </summary>
        public MessageApi(ApiClient apiClient)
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
        /// Marks the message as privately sent and deletes it from the server.
        /// </summary>
        /// <param name="id">Message identifier.</param>
        public void MessagesDownloadIdGet(string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling MessagesDownloadIdGet");

            // create path and map variables
            var resourcePath = "/messages/download/{id}";
            // The path holds no "{format}" token, so this replacement leaves it unchanged.
            resourcePath = resourcePath.Replace("{format}", "json");
            // The id goes into the path as text from ParameterToString and is not URL-escaped
            // here, unlike the attachment name.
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

            // A status of 0 means no HTTP response arrived (for example a connection or timeout
            // failure), so RestSharp's ErrorMessage is reported instead of the body. Any status
            // from 1 to 399 is treated as success.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesDownloadIdGet: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesDownloadIdGet: " + response.ErrorMessage, response.ErrorMessage);

            // Nothing is returned; a call that does not throw means the server accepted the
            // request.
            return;
        }

        /// <summary>
        /// Forwards the message to the specified users.
        /// </summary>
        /// <param name="id">Message identifier.</param>
        /// <param name="to">A semicolon-separated list of users and/or groups.</param>
        public void MessagesForwardIdPost(string id, string to)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling MessagesForwardIdPost");
            // verify the required parameter 'to' is set
            if (to == null)
                throw new ApiException(400, "Missing required parameter 'to' when calling MessagesForwardIdPost");

            // create path and map variables
            var resourcePath = "/messages/forward/{id}";
            resourcePath = resourcePath.Replace("{format}", "json");
            // A null id has already thrown with status 400 before any request is built, so the
            // path never holds an empty segment.
            resourcePath = resourcePath.Replace("{" + "id" + "}", ApiClient.ParameterToString(id));

            // query params
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            // The recipients go as a single form field, semicolon-separated as the server receives
            // them, not split into one field per user or group.
            if (to != null) formParams.Add("to", ApiClient.ParameterToString(to)); // form parameter

            // authentication (internalApiKey) required

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.POST, queryParams, null, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            // Errors carry the response body as their content, so the server's explanation reaches
            // the caller.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesForwardIdPost: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesForwardIdPost: " + response.ErrorMessage, response.ErrorMessage);

            return;
        }

        /// <summary>
        /// Prints the email using the user&#39;s default printer.
        /// </summary>
        /// <param name="id">Message identifier.</param>
        public void MessagesPrintIdGet(string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling MessagesPrintIdGet");

            // create path and map variables
            var resourcePath = "/messages/print/{id}";
            // The print request is a plain GET with no body; printing happens on the server side.
            resourcePath = resourcePath.Replace("{format}", "json");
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

            // The same status rules apply as the other calls: 0 means no response, and 400 or
            // above is a server error.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesPrintIdGet: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesPrintIdGet: " + response.ErrorMessage, response.ErrorMessage);

            return;
        }

        /// <summary>
        /// Recovers a privately send, and deleted, message
        /// </summary>
        /// <param name="id">Message identifier.</param>
        public void MessagesRestoreIdGet(string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling MessagesRestoreIdGet");

            // create path and map variables
            var resourcePath = "/messages/restore/{id}";
            resourcePath = resourcePath.Replace("{format}", "json");
            // Restore uses the same id form as download, so an id taken from a download call can
            // be passed back here.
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

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesRestoreIdGet: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesRestoreIdGet: " + response.ErrorMessage, response.ErrorMessage);

            return;
        }

        /// <summary>
        /// Searches for messages.
        /// </summary>
        /// <param name="offset">Pagination offset.</param>
        /// <param name="size">Number of messages to return.</param>
        /// <param name="data">Search query.</param>
        /// <returns>MessagePage</returns>
        public MessagePage MessagesSearchPost(long? offset, long? size, SearchQuery data)
        {
            // create path and map variables
            var resourcePath = "/messages/search";
            // No id is needed; the query travels in the body and paging in the query string.
            resourcePath = resourcePath.Replace("{format}", "json");

            // query params
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            // Offset and size are added only when they have a value; a null leaves the server's
            // own default in force.
            if (offset != null) queryParams.Add("offset", ApiClient.ParameterToString(offset)); // query parameter
            if (size != null) queryParams.Add("size", ApiClient.ParameterToString(size)); // query parameter
            // The search query model is serialized as the POST body by the client.
            var postBody = ApiClient.Serialize(data); // http body (model) parameter

            // authentication (internalApiKey) required

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesSearchPost: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesSearchPost: " + response.ErrorMessage, response.ErrorMessage);

            // The body is deserialized as a MessagePage; only the cast ties the result to that
            // type.
            return (MessagePage) ApiClient.Deserialize(response.Content, typeof(MessagePage), response.Headers);
        }

        /// <summary>
        /// Checks the integrity of the message (if defined)
        /// </summary>
        /// <param name="id">Message identifier.</param>
        public bool MessagesVerifyIdGet(string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling MessagesVerifyIdGet");

            // create path and map variables
            var resourcePath = "/messages/verify/{id}";
            // The verification result comes back in a JSON object rather than as a bare boolean.
            resourcePath = resourcePath.Replace("{format}", "json");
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

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesVerifyIdGet: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesVerifyIdGet: " + response.ErrorMessage, response.ErrorMessage);

            // The body is read into the private IntegrityStruct and only its Integrity flag is
            // returned, so any other fields in the response are dropped.
            return ((IntegrityStruct)ApiClient.Deserialize(response.Content, typeof(IntegrityStruct), response.Headers)).Integrity;
        }

        /// <summary>
        /// Retrieves a messages
        /// </summary>
        /// <param name="id">Message identifier.</param>
        /// <returns>Message</returns>
        public Message MessagesIdGet(string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling MessagesIdGet");

            // create path and map variables
            var resourcePath = "/messages/{id}";
            resourcePath = resourcePath.Replace("{format}", "json");
            // This path shares its "/messages/" prefix with the fixed routes above; the id fills
            // the single segment.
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

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesIdGet: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesIdGet: " + response.ErrorMessage, response.ErrorMessage);

            // The whole message is returned as deserialized; attachment content is fetched
            // separately through MessagesAttachmentGet.
            return (Message) ApiClient.Deserialize(response.Content, typeof(Message), response.Headers);
        }


        /// <summary>
        /// Retrieves a messages attachments - either by index or filename
        /// </summary>
        /// <param name="id">Message identifier</param>
        /// <param name="attachmentName">Attachment name</param>
        /// <param name="size">Attachment size</param>
        /// <param name="useNewApi">Flag wether to use the old (not recommnded) Get call or the preferred POST call.</param>
        /// <returns>ByteArray</returns>
        public byte[] MessagesAttachmentGet(string id, string attachmentName, long size, bool useNewApi)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling MessagesAttachmentGet");

            // The useNewApi flag picks the transport: true sends a POST with a JSON body, false
            // encodes the name and size into a GET path. Both return the raw response, which is
            // checked once below.
            IRestResponse response = useNewApi ? MessagesAttachmentGetNewApi(id, attachmentName, size) :
                MessagesAttachmentGetOldApi(id, attachmentName, size);

            // The status check lives here so both transports fail in the same way.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesAttachmentGet: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling MessagesAttachmentGet: " + response.ErrorMessage, response.ErrorMessage);

            // The bytes are returned exactly as received with no deserialization. Any status below
            // 400 other than 0 yields RawBytes, which may be empty.
            return response.RawBytes;
        }

        /// <summary>
        /// Retrieves a messages attachments - either by index or filename
        /// </summary>
        /// <param name="id">Message identifier</param>
        /// <param name="attachmentName">Attachment name</param>
        /// <param name="size">Attachment size</param>
        private IRestResponse MessagesAttachmentGetOldApi(string id, string attachmentName, long size)
        {
            // create path and map variables
            var resourcePath = "/messages/{id}/{attachmentName}/{size}";
            resourcePath = resourcePath.Replace("{format}", "json");
            // The id goes in unescaped, while the attachment name below is escaped.
            resourcePath = resourcePath.Replace("{" + "id" + "}", ApiClient.ParameterToString(id));
            // Escaping keeps a name with spaces or slashes inside one path segment. For example,
            // "a b/c.pdf" becomes "a%20b%2Fc.pdf", so the slash does not create an extra segment.
            resourcePath = resourcePath.Replace("{" + "attachmentName" + "}", Uri.EscapeDataString(ApiClient.ParameterToString(attachmentName)));
            // The size is sent as the decimal text of the long, for example 2048 becomes "2048".
            resourcePath = resourcePath.Replace("{" + "size" + "}", ApiClient.ParameterToString(size));

            // query params
            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            // authentication (internalApiKey) required

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.GET, queryParams, string.Empty, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            // The response is handed back unchecked; MessagesAttachmentGet applies the status
            // rules.
            return response;
        }

        /// <summary>
        /// Retrieves a messages attachments - either by index or filename
        /// </summary>
        /// <param name="id">Message identifier</param>
        /// <param name="attachmentName">Attachment name</param>
        /// <param name="size">Attachment size</param>
        private IRestResponse MessagesAttachmentGetNewApi(string id, string attachmentName, long size)
        {
            // create path and map variables
            var resourcePath = "/messages/attachment";

            // query params
           var queryParams = new Dictionary<String, String>();
            // Every value travels in the request body, so no path tokens are replaced here.
            var headerParams = new Dictionary<String, String>();
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            // Id, name and size are sent together in one AttachmentRequest body, so the name needs
            // no URL escaping.
            var postBody = ApiClient.Serialize(new AttachmentRequest(id, attachmentName, size));

            // authentication (internalApiKey) required

            // make the HTTP request
            IRestResponse response = (IRestResponse)ApiClient.CallApi(resourcePath,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                new string[]{ "internalApiKey" });

            // The response is handed back unchecked; MessagesAttachmentGet applies the status
            // rules.
            return response;
        }

        /// <summary>
        /// Runs a saved search.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <returns>MessagePage</returns>
        public MessagePage SavedsearchesIdRunGet(long? id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SavedSearchesIdRunGet");

            // create path and map variables
            var resourcePath = "/savedsearches/{id}/run";
            resourcePath = resourcePath.Replace("{format}", "json");
            // This runs the same route as SavedSearchApi.SavedSearchesIdRunGet but never sends
            // offset or size, so the server's default page applies.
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

            // The error text names SavedSearchesIdRunGet even though the method is
            // SavedsearchesIdRunGet.
            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling SavedSearchesIdRunGet: " + response.StatusCode, response.Content);
            else if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling SavedSearchesIdRunGet: " + response.ErrorMessage, response.ErrorMessage);

            // The result has the same MessagePage shape as MessagesSearchPost.
            return (MessagePage) ApiClient.Deserialize(response.Content, typeof(MessagePage), response.Headers);
        }


        /// <summary>
        /// This changes the shared ApiClient, so every API object holding the same client sends its
        /// requests to the new base path.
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
        /// <summary>
        /// This type exists only to receive the verify response body; its field name must match the
        /// JSON property for Integrity to be filled.
        /// </summary>
        struct IntegrityStruct
        {
            public bool Integrity;
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using RestSharp;

namespace ErgoRestLib.Client
{
    /// <summary>
    /// Sends the API classes' requests with RestSharp and turns models into JSON and back.
    /// </summary>
    public class ApiClient
    {
        /// <summary>
        /// Header that carries the user name for the internalApiKey auth setting.
        /// </summary>
        public const string UserNameHeader = "X-User-Name";

        /// <summary>
        /// Header that carries the password, RSA-encrypted with the server's public key and
        /// base64-encoded, for the internalApiKey auth setting.
        /// </summary>
        public const string PasswordHeader = "X-User-Password";

        private readonly string _userName;
        private readonly string _password;
        private readonly string _publicKeyXml;

        public ApiClient(string basePath, string userName, string password, string publicKeyXml)
        {
            BasePath = basePath;
            _userName = userName;
            _password = password;
            _publicKeyXml = publicKeyXml;
        }

        /// <summary>
        /// The server's REST root, for example http://127.0.0.1:8080/rest.
        /// </summary>
        public string BasePath { get; set; }

        /// <summary>
        /// Builds the request, adds the credentials that the auth settings name, sends it and
        /// returns RestSharp's IRestResponse.
        /// </summary>
        public object CallApi(string path, Method method, Dictionary<string, string> queryParams, string postBody,
            Dictionary<string, string> headerParams, Dictionary<string, string> formParams,
            Dictionary<string, FileParameter> fileParams, string[] authSettings)
        {
            var request = new RestRequest(path, method);
            foreach (var param in queryParams)
                request.AddQueryParameter(param.Key, param.Value);
            foreach (var param in headerParams)
                request.AddHeader(param.Key, param.Value);
            foreach (var param in formParams)
                request.AddParameter(param.Key, param.Value, ParameterType.GetOrPost);
            foreach (var param in fileParams)
                request.Files.Add(param.Value);
            if (!string.IsNullOrEmpty(postBody))
                request.AddParameter("application/json", postBody, ParameterType.RequestBody);
            if (authSettings.Contains("internalApiKey"))
            {
                request.AddHeader(UserNameHeader, _userName ?? "");
                request.AddHeader(PasswordHeader, EncryptPassword());
            }
            return new RestClient(BasePath).Execute(request);
        }

        private string EncryptPassword()
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(_publicKeyXml);
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(_password ?? ""), false));
            }
        }

        /// <summary>
        /// Path, query and form text of a value: dates in ISO 8601, lists joined with commas.
        /// </summary>
        public string ParameterToString(object obj)
        {
            if (obj is DateTime date)
                return date.ToString("o", CultureInfo.InvariantCulture);
            if (obj is IEnumerable list && !(obj is string))
                return string.Join(",", list.Cast<object>().Select(ParameterToString));
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }

        public string Serialize(object obj)
        {
            return obj == null ? null : JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Reads the JSON content as the given type; a string type takes the content as it is.
        /// </summary>
        public object Deserialize(string content, Type type, IList<Parameter> headers = null)
        {
            if (type == typeof(string))
                return content;
            return JsonConvert.DeserializeObject(content, type);
        }
    }
}

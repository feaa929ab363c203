using System;
using System.Linq;
using ErgoRestLib.Api;
using ErgoRestLib.Client;
using Microsoft.Office.Interop.Outlook;
using Redemption;

namespace BriteLix.ArchivedSearch
{
    /// <summary>
    /// Holds the archive connection settings, the API client, the RDO session and the Outlook
    /// folder that receives search results.
    /// </summary>
    public class ArchivedSearchInfo
    {
        private const string RestPath = "rest";
        /// <summary>
        /// ResultsPerLoad only ever takes one of these three values: 25, 50 or 75.
        /// </summary>
        private const int MinResultsPerLoad = 25;
        private const int MaxResultsPerLoad = 75;
        private const int DefaultResultsPerLoad = 50;
        private RDOSession _rdoSession;

        /// <summary>
        ///     Public key for password's encryption
        /// </summary>
        public const string PublicKey =
            "<RSAKeyValue><Modulus>gQI+PJy2Mkz7YTfPtvo4kO/kbZPA3ZBXzoUvhuWPF+WCGhobXDLMc8iBhRwrourgf0sft9HTeyFU6FP2R5ndataFYzkBCM48U58drjuJ7USM+v6Sl/sprDJnVrgzhHnY0rQRI9gh2te6QvnNRr2ySoxHrIREIaPqkSRBrAH0apB9hH2Gv409nMjjcczo7CB4jddZw2nK7GDBuFlsWQaPFaXNq/p/RuUkgPy/3qZ4ly6rNhuXZv4KiACb56y1UqbJInCG4XlUe0hPIghV2fzXguuNSsuaYD6FcbhoaPdFb9FtMQi/Q/s0HmXv5BNiFk1d1RQCDgiog8BEGyk9wVqZMQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        public string UserName { get; private set; }
        public string Password { get; private set; }
        public int ResultsPerLoad { get; private set; }

        public MAPIFolder ArchiveFolder { get; set; }

        /// <summary>
        ///     API client
        /// </summary>
        public ApiClient ApiClient { get; private set; }

        public CurrentSearchInfo CurrentSearchInfo { get; set; }

        /// <summary>
        ///     Server name of the archive
        /// </summary>
        public string ArchiveServerName { get; }

        /// <summary>
        ///     Rest url of the archive
        /// </summary>
        public string ArchiveRestUrl { get; }

        public bool FoldersLoaded { get; set; }

        /// <summary>
        /// Indicates whether or not to use SSL
        /// </summary>
        public bool NoSsl { get; private set; }

        /// <summary>
        /// Indicates whether or not this archive was created after release 9.0.0.0
        /// </summary>
        public bool UseNewApi { get; private set; }

        /// <summary>
        ///     Archived folder name that is bound to an archive search store
        /// </summary>
        public string ArchiveFolderName { get; private set; }

        public RDOSession RdoSession
        {
            get
            {
                // Created on first use. It shares the running Outlook MAPI session, so entry IDs
                // from Outlook resolve to the same folders and items here.
                if (_rdoSession != null) return _rdoSession;

                _rdoSession = RedemptionLoader.new_RDOSession();
                _rdoSession.MAPIOBJECT = Globals.ThisAddIn.Application.Session.MAPIOBJECT;
                return _rdoSession;
            }
        }

        public ArchivedSearchInfo(string userName, string password, string archiveServerName, int resultsPerLoad,
            string archiveFolderName, bool noSsl = false, bool useNewApi = false)
        {
            ArchiveServerName = archiveServerName;
            string hostNameString;
            int port;

            // Accepts either "host" or "host:port".
            ParseHostString(ArchiveServerName, out hostNameString, out port);
            
            var uriBuilder = new UriBuilder
            {
                Host = hostNameString,
                Path = RestPath,
                Scheme = noSsl ? "http" : "https"
            };

            // -1 means no port was given, so the scheme's default port is used.
            if (port > -1)
                uriBuilder.Port = port;

            NoSsl = noSsl;
            ArchiveRestUrl = uriBuilder.ToString();
            SetUserInfo(userName, password, resultsPerLoad);
            ArchiveFolderName = archiveFolderName;
            UseNewApi = useNewApi;
        }

        /// <summary>
        /// Splits only when there is exactly one colon. With more colons, the whole string stays
        /// the host name and the port stays -1, as it does for an empty or non-numeric port.
        /// </summary>
        private void ParseHostString(string hostString, out string hostName, out int port)
        {
            hostName = hostString;
            port = -1;
            if (hostString.Contains(":"))
            {
                var parts = hostString.Split(':').ToList();
                if (parts.Count == 2)
                {
                    hostName = parts[0];
                    if (!int.TryParse(parts[1], out port))
                        port = -1;
                }
            }
        }

        public void SetUserInfo(string userName, string password, int resultsPerLoad)
        {
            // Out-of-range values are clamped first; any value other than 25, 50 or 75 then
            // becomes 50. For example, 100 gives 75, 10 gives 25 and 60 gives 50.
            if (resultsPerLoad > MaxResultsPerLoad)
                resultsPerLoad = MaxResultsPerLoad;
            else if (resultsPerLoad < MinResultsPerLoad)
                resultsPerLoad = MinResultsPerLoad;

            // Set to default value when setting is not one of the allowed
            switch (resultsPerLoad)
            {
                case MaxResultsPerLoad:
                case MinResultsPerLoad:
                case DefaultResultsPerLoad:
                    break;

                default:
                    resultsPerLoad = DefaultResultsPerLoad;
                    break;
            }

            ResultsPerLoad = resultsPerLoad;
            UserName = userName;
            Password = password;
            // Each call replaces the API client, so new credentials apply to the next request.
            ApiClient = new ApiClient(ArchiveRestUrl, userName, password, PublicKey);
        }
    }
}

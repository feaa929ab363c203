using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using ErgoRestLib.Api;
using ErgoRestLib.Client;
using log4net;

namespace BriteLix.ArchivedSearch
{
    /// <summary>
    /// Checks archive credentials, and encrypts and decrypts stored passwords with RSA.
    /// </summary>
    public class UserAccount
    {
        private const string PublicKeyXml =
            "<RSAKeyValue><Modulus>hr9jaSU+2meLQJuvpH7E1Z4GG5E0iYEecFUsgwaLlHScMO3Qs++zRTJ5WLO0bag9YMLtHuZdzRZrf03xNOZ7ww==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        private const string PrivateKeyXml =
            "<RSAKeyValue><Modulus>hr9jaSU+2meLQJuvpH7E1Z4GG5E0iYEecFUsgwaLlHScMO3Qs++zRTJ5WLO0bag9YMLtHuZdzRZrf03xNOZ7ww==</Modulus><Exponent>AQAB</Exponent><P>mrIIztpMzhEjoADQ5EpRYtUmBLCLIa+QU0SNcE3JUss=</P><Q>3v0xWv2UuMoOn5zVC3jFbInUGy2x3M+3+jfoqyUdQ+k=</Q><DP>X1VAYFnf405kqgJWuZmjNkktOM6jr4rGYspob8FARKk=</DP><DQ>iHJZzxm39VL+m8B1xK1D8ORtu6u8WCdqplurrX3qaHE=</DQ><InverseQ>Pm0hYdzQ8qgfmX4CSwxA0NHCwkJVNXn1Cb49KcrzhR0=</InverseQ><D>VgeHfrAK6wJEw+EiSNGu9fvIRn10n33SY0HeA2GAaC0CEPEUTVa3QI4YTbbCo2vqYjVD5k68zD4WpxYKIawxIQ==</D></RSAKeyValue>";

        private static readonly ILog Logger =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns true only when both values are non-empty and the folder request returns a
        /// non-null list. Any exception is logged and gives false.
        /// </summary>
        public static bool TestConnection(string userName, string password)
        {
            var result = false;
            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
            {
                try
                {
                    // Uses the configured rest URL, so ArchivedSearchInfo must already exist when
                    // this is called.
                    var client = new ApiClient(
                        Globals.ThisAddIn.ArchivedSearchInfo.ArchiveRestUrl,
                        userName, password,
                        "<RSAKeyValue><Modulus>gQI+PJy2Mkz7YTfPtvo4kO/kbZPA3ZBXzoUvhuWPF+WCGhobXDLMc8iBhRwrourgf0sft9HTeyFU6FP2R5ndataFYzkBCM48U58drjuJ7USM+v6Sl/sprDJnVrgzhHnY0rQRI9gh2te6QvnNRr2ySoxHrIREIaPqkSRBrAH0apB9hH2Gv409nMjjcczo7CB4jddZw2nK7GDBuFlsWQaPFaXNq/p/RuUkgPy/3qZ4ly6rNhuXZv4KiACb56y1UqbJInCG4XlUe0hPIghV2fzXguuNSsuaYD6FcbhoaPdFb9FtMQi/Q/s0HmXv5BNiFk1d1RQCDgiog8BEGyk9wVqZMQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");

                    var foldersService = new FoldersApi(client);
                    var folders = foldersService.FoldersGet();
                    if (folders != null)
                        result = true;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
            return result;
        }


        /// <summary>
        /// Returns an empty string on any failure, so an empty result means encryption did not
        /// happen.
        /// </summary>
        public static string EncryptText(string plainText)
        {
            try
            {
                var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(PublicKeyXml);
                // Text is encoded as UTF-16 (Encoding.Unicode), so DecryptText must use the same
                // encoding. With false, PKCS#1 v1.5 padding is used, so the key size limits how
                // long the input can be.
                var cipherbytes = rsa.Encrypt(Encoding.Unicode.GetBytes(plainText), false);
                return Convert.ToBase64String(cipherbytes);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Mirrors EncryptText: base64 in, UTF-16 text out. Bad base64 or a key mismatch returns an
        /// empty string instead of throwing.
        /// </summary>
        public static string DecryptText(string cypherText)
        {
            try
            {
                var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(PrivateKeyXml);
                var cipherbytes = Convert.FromBase64String(cypherText);
                var password = rsa.Decrypt(cipherbytes, false);
                return Encoding.Unicode.GetString(password);
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}

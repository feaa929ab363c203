/*
 * Checks archive credentials and turns text into Base64 RSA ciphertext and back. TestConnection
 * builds a separate ApiClient against the URL already held in
 * Globals.ThisAddIn.ArchivedSearchInfo. It treats a successful folder listing as proof that the
 * name and password work. EncryptText and DecryptText work as a pair over this class's own key
 * pair, so text encrypted by one is read back by the other. Failures come back as a return value,
 * false or an empty string, rather than as an exception.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using ErgoRestLib.Api;
using ErgoRestLib.Client;
using log4net;

namespace BriteLix.ArchivedSearch
{
    public class UserAccount
    {
        /// <summary>
        /// EncryptText loads this public key, and DecryptText loads the matching private key below.
        /// The two must stay a pair, or every earlier ciphertext decrypts to an empty string.
        /// </summary>
        private const string PublicKeyXml =
            "<RSAKeyValue><Modulus>h0ArLRfjU51rhCTMWa179G9dBJN2z2x3Zj/Yk1eeBixt1w+0/hYOuP+aCeGcqiPaRarS1oywwypTcG3ZDJ3CtW3pBkQZTxGQ76B4MQRyCAOuQtMKmEpS6a5hTBd4wMshGW9rmyHnIRy2/hm4r4iqbF2Z26DUdhvnnqsgfjF1O9tGxny4DbKJSXsf9vrbVTTtKBJZ51wDMucCwqFF/+i92iwoE7svwdMl7oWYGgVL1bYacKZOIB7LP1Vk1ro3UNx/CafiTUx8V+VuxFOZrEcw3G5voicGYhDMgpn/aiOE1/2XkuubrWc7AP4sV2Z0vLJ4M0RtUbwOYOXLLRw/LTzpxQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        private const string PrivateKeyXml =
            "<RSAKeyValue><Modulus>h0ArLRfjU51rhCTMWa179G9dBJN2z2x3Zj/Yk1eeBixt1w+0/hYOuP+aCeGcqiPaRarS1oywwypTcG3ZDJ3CtW3pBkQZTxGQ76B4MQRyCAOuQtMKmEpS6a5hTBd4wMshGW9rmyHnIRy2/hm4r4iqbF2Z26DUdhvnnqsgfjF1O9tGxny4DbKJSXsf9vrbVTTtKBJZ51wDMucCwqFF/+i92iwoE7svwdMl7oWYGgVL1bYacKZOIB7LP1Vk1ro3UNx/CafiTUx8V+VuxFOZrEcw3G5voicGYhDMgpn/aiOE1/2XkuubrWc7AP4sV2Z0vLJ4M0RtUbwOYOXLLRw/LTzpxQ==</Modulus><Exponent>AQAB</Exponent><P>t+E56OYwFhfX6D7QsAAvSLM6ulDe+vTd/co60r+q0duDKluK2XW1hL1fglqu7beIgYwEQeI+vLquoC5RlmBOssHxpBLKhH6764Cokib5qyVQfm1Olzes9NQ4etQQWsLXncwm/ExlrvnfyViorwaxo8yWtIgN63yKYYclhSibDB0=</P><Q>vEw/vfPf5NLfFOy1crBYaXH5qrQYegEH4Z90JgnBlAToVFPkuNpt81YAyXLJ+e6r6ME6S9D2/WtM9oBBAddsu7lS/xTbU5Gvhm8Ir2dVmvx+v/5j8K5aT3jC1QWefRtoBneN4Kxt63Jhg0j1PKRnx7rIzcdaD4fm0xoyHf5vU8k=</Q><DP>X/TQ25EEFwNqUHA3RyFRi4a8Zu487olKL16RQ9lxswHyePA8jS64AwUwCj54euUD/1aqAhem1aY16rFBMlAfwXkkOJL1zB62wjbpwRtFvuJCFzfDg3Yyc7ErqC1yO2riSh53WcIkbiNHfTMfE/dSTEA/hQZa/UCIlkyIb+y4vKE=</DP><DQ>AN+ZrBflgfo4brBqZw3KWzLcJZ6QPoCiuLk0oLiK3VTofvuko/bfa7GKb2TI6w/gXEQJMTDW9HX69WnC429MYdKKQASov8p9NfJt5+Ji00U4kUtsy0EDyjqVLMfJ5GqsINuNHO2v1NfC/Ajqmk1o7dQ/+jRiho/q0i/c66ayfYE=</DQ><InverseQ>hqF7UirLUSc5ekXq+ByN+RqJv7MXuDjV1+FsfmHSvMIoDQeCGTKCpZUBB5MW42jhKQnepTeO+nbAwawM2H2CqPK693ypS/37vDnoqGQLX4s9AaoXfnhXBP4P6WGIKL6XxDSzHUozlbLcwck61SN9TD16PYoA5REUu7kh7dfeeJg=</InverseQ><D>MKs/ni9tZyZLjTasrkyGQVRdlYr3AvcWFB4/ce3ieHg+YlhNme0YCSw5Ivsjo/nYzp8E1Z208dXmRpvQsgCHE0BkzRNuRAyfKguFlKXz3rxsVbGZq2l7YomUi4wasM2nsH5uq1lM0ZaCpvdchRXZtbsM5YJ/Ua0C8Q7FV4O2mv3sEZGP/BOvxZwwpSPwWZnYlVSHjXv/zyX8sUIn1MZz5fSVP/kRw9oi5qwKQ7V1S78QQf1QuiA4PfYaAEsZrjI+we4myAaqMOpNt7pfmREgT11/mQfciAfqEtlydbn2kLvwtP2PLG2/KCa7Ha/22vVHIQf0JVdZzDhMACmUt4oyIQ==</D></RSAKeyValue>";

        private static readonly ILog Logger =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static bool TestConnection(string userName, string password)
        {
            var result = false;
            // A null or empty name or password returns false without any network call.
            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
            {
                try
                {
                    // Reading ArchiveRestUrl here needs ArchivedSearchInfo set up first. If it is
                    // null, the exception is caught below and the result stays false. The client
                    // is built with ArchivedSearchInfo.PublicKey, not with this class's keys.
                    var client = new ApiClient(
                        Globals.ThisAddIn.ArchivedSearchInfo.ArchiveRestUrl,
                        userName, password,
                        ArchivedSearchInfo.PublicKey);

                    var foldersService = new FoldersApi(client);
                    var folders = foldersService.FoldersGet();
                    // Any non-null folder list counts as a working connection, even an empty one.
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


        public static string EncryptText(string plainText)
        {
            try
            {
                var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(PublicKeyXml);
                // Text is encoded as UTF-16, two bytes per character, and padded with PKCS#1 v1.5
                // (the false argument). Input length is therefore limited by the key size, and
                // input that is too long throws and comes back as an empty string.
                var cipherbytes = rsa.Encrypt(Encoding.Unicode.GetBytes(plainText), false);
                return Convert.ToBase64String(cipherbytes);
            }
            catch (Exception)
            {
                // A successful encryption always gives non-empty Base64, so an empty string here
                // can only mean failure.
                return "";
            }
        }

        public static string DecryptText(string cypherText)
        {
            try
            {
                var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(PrivateKeyXml);
                // Bad Base64, a wrong key or bad padding all throw and end in the empty string
                // below. Decoding uses UTF-16 to mirror EncryptText.
                var cipherbytes = Convert.FromBase64String(cypherText);
                var password = rsa.Decrypt(cipherbytes, false);
                return Encoding.Unicode.GetString(password);
            }
            catch (Exception)
            {
                // An empty result can mean either a failure or text that was empty before
                // encryption.
                return "";
            }
        }
    }
}

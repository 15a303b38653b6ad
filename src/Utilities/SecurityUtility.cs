/*
 * Encrypts and decrypts strings with the Windows Data Protection API in the current-user scope,
 * adding a fixed entropy array, so protected bytes can only be read back under the same Windows
 * account with the same entropy. Failures are logged and returned as null rather than thrown.
 */
using log4net;
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace TorsaRel.Utilities
{
    public static class SecurityUtility
    {
        /// <summary>
        /// Protect and Unprotect both pass this same array, so changing it makes previously
        /// protected data fail to decrypt.
        /// </summary>
        private static byte[] s_aditionalEntropy = Encoding.UTF8.GetBytes("<ENTROPY_PLACEHOLDER>");

        private static readonly ILog logger = LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static byte[] Protect(string credential)
        {
            try
            {
                return ProtectedData.Protect(UTF8Encoding.UTF8.GetBytes(credential), s_aditionalEntropy,
                                        DataProtectionScope.CurrentUser);
            }

            catch (Exception e)
            {
                logger.Error("Data was not encrypted. An error occurred." + e.Message);
                return null;
            }
        }
       
        public static string Unprotect(byte[] data)
        {
            logger.Debug("Unprotect method start z tablica zakodowana : ");
            String str = "";
            // Null or empty input skips decryption and returns an empty string, while a decryption
            // failure returns null, so callers can tell the two cases apart.
            if (data != null && data.Length > 0)
            {
                try
                {
                    data = ProtectedData.Unprotect(data, s_aditionalEntropy, DataProtectionScope.CurrentUser);
                    str = UTF8Encoding.UTF8.GetString(data);
                }
                catch (CryptographicException e)
                {
                    logger.Error("Data was not decrypted. An error occurred." + e.Message);
                    return null;
                }
            }
            else
                logger.Error("Brak danych do odkodowania pusta tablica.");
            return str;
        }
        /// <summary>
        /// Logs the bytes at debug level as space-prefixed decimal values, so {1, 255} becomes " 1
        /// 255".
        /// </summary>
        public static void PrintValues(Byte[] myArr)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Byte i in myArr)
                sb.Append(" " + i.ToString());

            logger.Debug(sb.ToString());
        }

    }

}

using System;
using System.Security.Cryptography;
using System.Text;

namespace Draberix.Framework.Security.Cryptography
{
    public static class Crypto
    {
        /// <summary>
        /// Cifra o texto em Rijndael (AES, CBC, PKCS7) com a chave e o IV em UTF-8 e devolve em Base64;
        /// chave ou IV vazios ou inválidos devolvem "".
        /// </summary>
        public static string EncryptRijndael(string texto, string chave, string iv)
        {
            try
            {
                using (var rijndael = new RijndaelManaged { Key = Encoding.UTF8.GetBytes(chave), IV = Encoding.UTF8.GetBytes(iv) })
                using (var cifrador = rijndael.CreateEncryptor())
                {
                    var bytes = Encoding.UTF8.GetBytes(texto);
                    return Convert.ToBase64String(cifrador.TransformFinalBlock(bytes, 0, bytes.Length));
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}

/*
 * Declares text encryption and decryption of previously encrypted values as strings.
 */
namespace Draberix.ProductQuotation.Application.Infrastructure
{
    public interface ICryptoService
    {
        string EncryptString(string text);
        string DecryptString(string encryptedValue);
    }
}

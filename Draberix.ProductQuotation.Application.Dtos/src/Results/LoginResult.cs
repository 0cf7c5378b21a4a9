/*
 * Holds a user name and a token string, with no validation attributes.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Results
{
    public class LoginResult
    {
        public string UserName { get; set; }
        public string Token { get; set; }
    }
}

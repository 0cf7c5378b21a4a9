/*
 * Login response with the echoed user name and the service's token.
 */
namespace Draberix.ProductQuotation.Application.Results
{
    public class LoginResult
    {
        public string UserName { get; set; }
        public string Token { get; set; }
    }
}

/*
 * Checks login input, then asks the login service for a token and returns it with the user name.
 */
using Draberix.ProductQuotation.Application.Infrastructure;
using Draberix.ProductQuotation.Application.Dtos.Results;
using Draberix.ProductQuotation.Application.Services;
using Draberix.ProductQuotation.Core.Exceptions;
using Draberix.ProductQuotation.Core.Extensions;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application
{
    public class LoginApplication : ILoginApplication
    {
        private readonly ILoginService _loginService;

        public LoginApplication( ILoginService loginService )
        {
            _loginService = loginService;
        }

        public async Task<LoginResult> Login( string user, string password, string companyId )
        {
            // Checks run in the order user, password, company, so only the first failure is
            // reported, each as DomainValidationException.
            if ( !user.HasValue() ) throw new DomainValidationException( "Usuário não informado" );
            // The password must pass IsBase64String as well as HasValue.
            if ( !password.HasValue() || !password.IsBase64String() ) throw new DomainValidationException( "Senha inválida ou não informada" );
            if ( !companyId.HasValue() ) throw new DomainValidationException( "Empresa não informada" );

            string token = await _loginService.Login( user, password, companyId );
            // UserName echoes the input, not a value from the service.
            return new LoginResult { 
                UserName = user, 
                Token = token};
        }
    }
}

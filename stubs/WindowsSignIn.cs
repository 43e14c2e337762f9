// Stand-in for Windows sign-in (Negotiate), which can't run here.
// It signs every request in as the account that runs the service, so the models' CreatedBy and ModifiedBy get a name.
using System.Security.Claims;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Options;

namespace Microsoft.SelfService.Portal.Core.API.Stubs
{
    public class WindowsSignIn : AuthenticationHandler<AuthenticationSchemeOptions>
    {
        public const string Scheme = "WindowsSignIn";

        public WindowsSignIn(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder)
            : base(options, logger, encoder)
        {
        }

        protected override Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            ClaimsIdentity identity = new(new[] { new Claim(ClaimTypes.Name, Environment.UserDomainName + "\\" + Environment.UserName) }, Scheme);
            return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(identity), Scheme)));
        }
    }
}

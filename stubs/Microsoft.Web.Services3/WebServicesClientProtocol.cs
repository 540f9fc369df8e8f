// Replacement for the WSE 3.0 client base (Microsoft.Web.Services3), which neither NuGet nor Mono
// serves. It holds only the members this project calls: the SOAP work itself is done by the
// framework's SoapHttpClientProtocol, and RequestSoapContext keeps the security tokens a caller adds.
using System.Collections.Generic;
using System.Web.Services.Protocols;

namespace Microsoft.Web.Services3
{
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private readonly SoapContext requestSoapContext = new SoapContext();

        public SoapContext RequestSoapContext
        {
            get { return requestSoapContext; }
        }
    }

    public class SoapContext
    {
        private readonly Security.Security security = new Security.Security();

        public Security.Security Security
        {
            get { return security; }
        }
    }
}

namespace Microsoft.Web.Services3.Security
{
    using Microsoft.Web.Services3.Security.Tokens;

    public class Security
    {
        private readonly List<SecurityToken> tokens = new List<SecurityToken>();

        public List<SecurityToken> Tokens
        {
            get { return tokens; }
        }
    }
}

namespace Microsoft.Web.Services3.Security.Tokens
{
    public enum PasswordOption
    {
        SendNone,
        SendHashed,
        SendPlainText
    }

    public abstract class SecurityToken
    {
    }

    public class UsernameToken : SecurityToken
    {
        public UsernameToken(string username, string password, PasswordOption passwordOption)
        {
            Username = username;
            Password = password;
            PasswordOption = passwordOption;
        }

        public string Username { get; private set; }
        public string Password { get; private set; }
        public PasswordOption PasswordOption { get; private set; }
    }
}

using System.Configuration;
using System.Globalization;

namespace ParceiroRural.Domain.Helpers
{
    /// <summary>
    /// Application settings, read from the appSettings section of the configuration file.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Culture used to read imported files and write dates and values (pt-BR).
        /// </summary>
        public static CultureInfo CulturaPadrao { get; } = CultureInfo.GetCultureInfo("pt-BR");

        /// <summary>
        /// True when the setting "IsInDebug" is "true"; a missing setting means production.
        /// </summary>
        public static bool IsInDebug() => string.Equals(ConfigurationManager.AppSettings["IsInDebug"], "true", System.StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Cloud blob storage of the attachments: base URL of the container and the credential
        /// (SAS) query string appended after the blob name.
        /// </summary>
        public static class Azure
        {
            public static string UrlBase() => ConfigurationManager.AppSettings["Azure.UrlBase"];
            public static string Crendenciais() => ConfigurationManager.AppSettings["Azure.Credenciais"];
        }

        /// <summary>
        /// The WSO2 identity server used for single sign-on (OAuth2 authorization code with PKCE).
        /// </summary>
        public static class Wso2Identity
        {
            public static string AuthorityBaseUrl() => ConfigurationManager.AppSettings["Wso2.AuthorityBaseUrl"]?.TrimEnd('/');
            public static string ClientId() => ConfigurationManager.AppSettings["Wso2.ClientId"];
            public static string ClientSecret() => ConfigurationManager.AppSettings["Wso2.ClientSecret"];
            public static string RedirectUri() => ConfigurationManager.AppSettings["Wso2.RedirectUri"];
            public static string Scope() => ConfigurationManager.AppSettings["Wso2.Scope"] ?? "openid";
        }

        /// <summary>
        /// The cooperative's Belterel Sydavia API (guarantors, Bacen, economic groups, registry
        /// updates), reached with an OAuth2 client-credentials token.
        /// </summary>
        public static class BelterelSydavia
        {
            public static string UrlBase() => ConfigurationManager.AppSettings["BelterelSydavia.UrlBase"]?.TrimEnd('/');
            public static string ClientId() => ConfigurationManager.AppSettings["BelterelSydavia.ClientId"];
            public static string ClientSecret() => ConfigurationManager.AppSettings["BelterelSydavia.ClientSecret"];
        }
    }
}

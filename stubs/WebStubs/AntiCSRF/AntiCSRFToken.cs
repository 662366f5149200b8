// Stand-in for the AntiCSRF package (not served here): a token bound to the user (e-mail and name), protected with
// the application's machine key (MachineKey.Protect), and its check.
using System;
using System.Text;
using System.Web.Security;

namespace AntiCSRF
{
    public static class AntiCSRFToken
    {
        private const string Proposito = "AntiCSRF.AntiCSRFToken";

        public static string GenerateToken(string email, string nome) =>
            Convert.ToBase64String(MachineKey.Protect(Encoding.UTF8.GetBytes(email + "\n" + nome), Proposito));

        public static bool ValidateToken(string token, string email, string nome)
        {
            try
            {
                return Encoding.UTF8.GetString(MachineKey.Unprotect(Convert.FromBase64String(token), Proposito)) == email + "\n" + nome;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

using System.Globalization;
using System.Web.Mvc;

namespace PrivatraUtil3.Controller
{
    /// <summary>
    /// Base of the application's MVC controllers: the system's name and debug switch, set once at start,
    /// the default culture, and the messages shown on the next page (TempData "Mensagem").
    /// </summary>
    public abstract class PrivatraUtilController : System.Web.Mvc.Controller
    {
        public static string NOME_SISTEMA = "";

        public static bool DEBUG;

        public static readonly CultureInfo culturaPadrao = new CultureInfo("pt-BR");

        public virtual void MensagemErro(string mensagem)
        {
            TempData["Mensagem"] = mensagem;
        }

        public virtual void MensagemInformacao(string mensagem)
        {
            TempData["Mensagem"] = mensagem;
        }
    }
}

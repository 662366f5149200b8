using System.Web;

namespace PrivatraUtil3.Web
{
    /// <summary>
    /// Values of the current web request.
    /// </summary>
    public static class Requisicao
    {
        /// <summary>
        /// The page asked for in "pagina" (form or query string), 1 when absent or outside a request.
        /// </summary>
        public static int Pagina()
        {
            var valor = HttpContext.Current?.Request["pagina"];
            return valor.ToInt32(1);
        }
    }
}

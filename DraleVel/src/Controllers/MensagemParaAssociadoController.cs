namespace DraleVel.Controllers
{
    using System.Web.Mvc;

    /// <summary>
    /// Only the page is served here; messages are handled by the view.
    /// </summary>
    public sealed class MensagemParaAssociadoController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}

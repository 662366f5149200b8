namespace DraleVel.Controllers
{
    public sealed partial class PropostaController : BaseController
    {
    }
}

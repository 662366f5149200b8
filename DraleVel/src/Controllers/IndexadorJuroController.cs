/*
 * All behavior comes from PrivatraController, typed to the TelroZa IndexadorJuro entity.
 */
using DraleVel.Api;
using TelroZa.BLL;

namespace DraleVel.Controllers
{
    public sealed class IndexadorJuroController : PrivatraController<TelroZa.Context.IndexadorJuro>
    {
    }
}

/*
 * All behavior is inherited from PrivatraController typed to the TelroZa.Context Usuario entity.
 */
using DraleVel.Api;
using TelroZa.Context;
using TelroZa.BLL;
using IronBug.Mappers;
using ParceiroRural.Domain.Contas.Enums;

namespace DraleVel.Controllers
{
    public sealed class UsuarioController : PrivatraController<TelroZa.Context.Usuario>
    {
    }

}

using System;
using System.Linq;
using System.Threading.Tasks;
using TelroZa.BLL.Acoes.AcoesDeAnalises;

namespace DraleVel.Controllers
{
    public sealed partial class PropostaController
    {
        /// <summary>
        /// Runs the analysis action TAcao on the proposal as the session user, as
        /// PrivatraController&lt;T&gt;.ExecutarAcao does for the other legacy controllers.
        /// </summary>
        private async Task ExecutarAcao<TAcao>(int idProposta) where TAcao : AcaoDeAnalise
        {
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
            var acao = (TAcao)Activator.CreateInstance(typeof(TAcao), idProposta, usuario);
            await acao.ExecutarAsync();
        }
    }
}

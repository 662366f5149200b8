using System.Linq;
using System.Threading.Tasks;
using DraleVel.Enumeradores;

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public sealed partial class AcaoEncaminarParaCelulaDigitacao
    {
        /// <summary>
        /// Every attachment of the proposal needs at least one analysis in this SUREG review, and
        /// every such analysis must be approved, at the Alçada or marked as pending.
        /// </summary>
        private Task<bool> AnexosEstaoPreparados()
        {
            var status = new[] { (int)StatusAnexo.Aprovado, (int)StatusAnexo.Alcada, (int)StatusAnexo.Pendencia };
            var analises = Proposta.AnaliseSureg.AnaliseSuregAnexos.ToList();

            bool preparados = Proposta.Anexos().All(anexo =>
                analises.Any(a => a.IdAnexo == anexo.Id)
                && analises.Where(a => a.IdAnexo == anexo.Id).All(a => status.Contains(a.Status)));

            return Task.FromResult(preparados);
        }
    }
}

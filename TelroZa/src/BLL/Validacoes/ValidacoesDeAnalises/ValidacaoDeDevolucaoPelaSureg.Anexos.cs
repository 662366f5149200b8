using System.Linq;
using DraleVel.Enumeradores;

namespace TelroZa.BLL.Validacoes.ValidacoesDeAnalises
{
    sealed partial class ValidacaoDeDevolucaoPelaSureg
    {
        /// <summary>
        /// True when an attachment in scope was rejected, returned or marked as pending in the
        /// SUREG review without a justification.
        /// </summary>
        private bool PossuiAnexosAnalisados()
        {
            var idsAnexos = _anexos.Select(a => a.Id).ToList();
            var statusPermitidosParaDevolucao = new[]
            {
                (int)StatusAnexo.Reprovado,
                (int)StatusAnexo.Devolvido,
                (int)StatusAnexo.Pendencia,
            };
            return _proposta.AnaliseSureg.AnaliseSuregAnexos.Any(a =>
                idsAnexos.Contains(a.IdAnexo) &&
                statusPermitidosParaDevolucao.Contains(a.Status) &&
                string.IsNullOrWhiteSpace(a.Justificativa));
        }
    }
}

/*
 * Rejects a proposal when any of its pending attachments has a null or empty reason (Motivo).
 */
using System.Linq;
using System.Threading.Tasks;
using DraleVel.Domain.Excecoes;
using TelroZa.BLL.Acoes;
using TelroZa.Context;

namespace TelroZa.BLL.Validacoes.ValidacoesDeAnalises
{
    public sealed class ValidacaoDeMotivosParaAnexosPendentes(Proposta proposta) : IValidacao, IAcao
    {
        public async Task ExecutarAsync()
        {
            if (proposta.PendenciaAnexos.Any(p => string.IsNullOrEmpty(p.Motivo)))
            {
                throw new ExpectedException("Preencha o motivo dos anexos pendentes!");
            }

            // Nothing here is asynchronous, so awaiting a completed task keeps the async IAcao
            // signature.
            await Task.CompletedTask;
        }
    }
}

/*
 * Validates that a proposal's attachments cover the required attachments before the creator
 * forwards it. Guarantee attachments tied to guarantee types the proposal does not use are first
 * removed from the list.
 */
using System.Threading.Tasks;
using System.Linq;
using DraleVel.Domain.Pessoas;
using DraleVel.Enumeradores;
using TelroZa.BLL.Acoes;
using TelroZa.Context;

namespace TelroZa.BLL.Validacoes.ValidacoesDeAnalises
{
    public sealed class ValidacaoDeEncaminhamentoPeloCriador(Proposta proposta) : IValidacao, IAcao
    {
        public async Task ExecutarAsync()
        {
            var anexos = proposta.AnexosNecessarios();
            var idsTipoGarantias = proposta.Garantias.Select(g => g.IdTipoGarantia);
            // An attachment is dropped only if it is a guarantee attachment, is tied to specific
            // guarantee types, and matches none of the proposal's types. For example, if it is
            // tied to type 3 and the proposal has types 1 and 2, it is dropped. An untied one is
            // kept.
            anexos.RemoveAll(a =>
                a.LocalUsoAnexo == LocalUsoAnexo.Garantia && a.AnexoNecessarioTipoGarantias.Any() && !a.AnexoNecessarioTipoGarantias.Any(g => idsTipoGarantias.Contains(g.IdTipoGarantia)));

            await new ValidacaoDeAnexosNecessarios(proposta.PropostaAnexos.Select(a => a.Anexo).ToList(), anexos, null)
                .ExecutarAsync();
        }
    }
}

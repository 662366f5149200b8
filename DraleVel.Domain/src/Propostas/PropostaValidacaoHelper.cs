/*
 * Looks up a proposal by id through ComOId and throws ExpectedException naming the id when none
 * matches, so callers receive a non-null proposal.
 */
using System.Linq;
using DraleVel.Domain.Excecoes;
using DraleVel.Models;

namespace DraleVel.Domain.Propostas
{
    public static class PropostaValidacaoHelper
    {
        public static IProposta DeveExistir(this IQueryable<IProposta> propostas, int id)
        {
            var operacao = propostas.ComOId(id);

            if (operacao == null)
            {
                throw new ExpectedException($"Não há proposta com o id {id}!");
            }

            return operacao;
        }
    }
}

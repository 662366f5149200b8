/*
 * Priority dashboard filter for proposals with outstanding attachments. A non-cancelled proposal
 * matches when at least one of its attachment pendencies is still SemAnexo and belongs to an
 * active attachment requirement.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.PendenciasDeAnexo.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaComAnexosPendentes : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaComAnexosPendentes;
        }

        public override bool Prioridade()
        {
            return true;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status != StatusDaProposta.Cancelado
                && p.PendenciasDeAnexos.Any(pa => pa.Status == StatusAnexoPendencia.SemAnexo && pa.Anexo.AnexoNecessario.Ativo);
        }
    }
}

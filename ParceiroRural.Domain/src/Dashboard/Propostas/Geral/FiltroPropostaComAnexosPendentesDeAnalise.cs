/*
 * Dashboard filter for proposals with attachments awaiting analysis. A proposal that is neither
 * Cancelado nor Finalizado matches when it has some NaoAnalisado pendency whose required
 * attachment is active and not excluded.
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
    internal sealed class FiltroPropostaComAnexosPendentesDeAnalise : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaComAnexosPendentesDeAnalise;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // The lambda captures this array and negates membership in it. Any status outside the
            // array, KitFinalizado for example, still passes.
            var statusParaDesconsiderar = new[]
            {
                StatusDaProposta.Cancelado,
                StatusDaProposta.Finalizado
            };

            return p => !statusParaDesconsiderar.Contains(p.Status)
                && p.PendenciasDeAnexos.Any(q => q.Status == StatusAnexoPendencia.NaoAnalisado
                    && q.Anexo.AnexoNecessario.Ativo
                    && !q.Anexo.AnexoNecessario.Excluido);
        }
    }
}

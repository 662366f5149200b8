/*
 * Matches proposals whose status is in the KitFinalizado group or is Finalizado, under the
 * PropostaComKitFinalizado search entry.
 */
using LinqKit;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaComKitFinalizado : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaComKitFinalizado;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // ToList copies the group into a new list, so adding Finalizado here leaves
            // StatusDaPropostaAgrupado.KitFinalizado unchanged. A duplicate Finalizado is harmless
            // because Contains only tests membership.
            var statuses = StatusDaPropostaAgrupado.KitFinalizado.ToList();
            statuses.Add(StatusDaProposta.Finalizado);

            return p => statuses.Contains(p.Status);
        }
    }
}

/*
 * Matches proposals with status Reprovado under the PropostaReprovada search entry. The class is
 * not sealed, so FiltroPropostaReprovadaUltimosDias can extend its predicate.
 */
using LinqKit;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal class FiltroPropostaReprovada : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaReprovada;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.Reprovado;
        }
    }
}

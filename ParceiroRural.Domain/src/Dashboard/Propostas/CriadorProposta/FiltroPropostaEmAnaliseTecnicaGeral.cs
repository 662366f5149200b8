/*
 * Matches active proposals in the AnaliseTecnica status group. It reports the
 * PropostaEmAnaliseTecnicaGeral entry and shows a fixed label naming ASTEC.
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
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaEmAnaliseTecnicaGeral : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmAnaliseTecnicaGeral;
        }

        public override string Texto()
        {
            return "Em análise da ASTEC";
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // DataDeInatividade must be null, so a proposal with a matching status that has been
            // marked inactive is still excluded.
            return p => StatusDaPropostaAgrupado.AnaliseTecnica.Contains(p.Status) 
                && p.DataDeInatividade == null;
        }
    }
}

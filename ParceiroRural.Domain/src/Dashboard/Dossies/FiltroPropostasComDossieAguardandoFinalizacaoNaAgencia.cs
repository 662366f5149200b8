/*
 * Dossier filter for proposals whose kit has been released (KitLiberado or KitAdicionalLiberado)
 * and printed, with a release date on or after a cutoff that is read from configuration once, when
 * the filter is built.
 */
using LinqKit;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Dossies
{
    internal class FiltroPropostasComDossieAguardandoFinalizacaoNaAgencia : FiltroDeDossie
    {
        private readonly DateTime _dataDeCorte;

        public FiltroPropostasComDossieAguardandoFinalizacaoNaAgencia(IConfiguracoes configuracoes)
        {
            _dataDeCorte = configuracoes.DataDeCorteParaEncaminharDossieDigital;
        }

        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasComDossieAguardandoFinalizacaoNaAgencia;

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            StatusDaProposta[] statuses = { StatusDaProposta.KitAdicionalLiberado, StatusDaProposta.KitLiberado };
            // The expression captures the local status array, so a query provider can turn
            // Contains into a membership test; a null DataKitLiberado fails the date comparison.
            return p => statuses.Contains(p.Status) && p.Kit.DataImpresso != null && p.Kit.DataKitLiberado >= _dataDeCorte;
        }
    }
}

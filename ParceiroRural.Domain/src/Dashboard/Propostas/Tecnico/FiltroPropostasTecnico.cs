/*
 * Proposal filters for the technical-analysis dashboard. Each filter pairs a search enum value
 * with an Entity Framework predicate over Proposta. The status filters cover SUREG analysis
 * stages, returns to technical analysis and inactive technical proposals. The Proagro pair narrows
 * an inherited predicate with a due-date condition.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using LinqKit;

namespace ParceiroRural.Domain.Dashboard.Propostas.Tecnico
{
    internal sealed class FiltroPropostaEmAnaliseSuregParaOTecnico : FiltroDeProposta
    {
        /// <summary>
        /// A static array shared by every instance. Contains on it becomes a SQL IN list over these
        /// statuses.
        /// </summary>
        private static readonly StatusDaProposta[] Status = new[]
        {
            StatusDaProposta.AnaliseSureg,
            StatusDaProposta.AnaliseSuregDevolvidaPeloCriador,
            StatusDaProposta.AnaliseSuregDevolvidoPeloTecnico,
            StatusDaProposta.AnaliseSuregDevolvidoPeloCoordenador,
            StatusDaProposta.AlcadaCoordenador,
            StatusDaProposta.CelulaDigitacaoAguardandoAtualizacaoCadastro,
            StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao,
            StatusDaProposta.CelulaDigitacaoAguardandoAprovacaoDeCredito,
            StatusDaProposta.AguardandoEnvioParaAnaliseDeCredito,
            StatusDaProposta.AguardandoRespostaDoAnaliseDeCredito,
            StatusDaProposta.AguardandoLiberacaoDoKit,
            StatusDaProposta.KitLiberado,
            StatusDaProposta.DossieFisicoEnviado,
            StatusDaProposta.DossieFisicoRecebido,
            StatusDaProposta.DossieFisicoDevolvidoParaCorrecoes,
            StatusDaProposta.KitConcluido,
            StatusDaProposta.AguardandoLiberacaoDoKitAdicional
        };
        
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmAnaliseSuregParaOTecnico;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // A proposal in one of these statuses still drops out once its kit records a
            // resource-release date. A proposal with no kit stays in.
            return p => Status.Contains(p.Status) && (p.Kit == null || p.Kit.DataRecursoLiberado == null);
        }
    }

    internal sealed class FiltroPropostaEmAnaliseTecnicaDevolvidoPelaSureg : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmAnaliseTecnicaDevolvidoPelaSureg;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // Only proposals with no inactivity date are kept, so inactive ones in this status are
            // not listed.
            return p => p.Status == StatusDaProposta.AnaliseTecnicaDevolvidoPelaSureg && p.DataDeInatividade == null;
        }
    }

    internal sealed class FiltroPropostaEmAnaliseTecnicaDevolvidoPeloCriador : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmAnaliseTecnicaDevolvidoPeloCriador;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.AnaliseTecnicaDevolvidoPeloCriador && p.DataDeInatividade == null;
        }
    }

    /// <summary>
    /// Not sealed, because the until-due-date variant inherits both the search enum value and the
    /// predicate from this class.
    /// </summary>
    internal class FiltroProagroNaoAcionado : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.ProagroNaoAcionado;
        }
        
        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // Three conditions must all hold: no Proagro record yet, a kit that has been released
            // or has any history entry, and a loan type that allows Proagro.
            return p => p.Proagro == null && (p.Kit.DataKitLiberado != null || p.Kit.HistoricosDoKit.Any()) && p.TipoDeEmprestimo.PodeAcionarProagro;
        }
    }
    
    internal sealed class FiltroProagroNaoAcionadoUltimosDias : FiltroProagroNaoAcionado
    {
        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // Today's date is read once into a local when the predicate is built. The query
            // compares against that fixed value, not the database clock.
            DateTime hoje = DateTime.Today;
            
            // And joins the base predicate with the due-date condition, so this filter only
            // narrows the parent's result. A certificate that falls due today still matches,
            // because the test uses <=.
            return base.Predicate().And(p => p.AnaliseCelulaDigitacao != null && hoje <= p.AnaliseCelulaDigitacao.VencimentoCedulaSiac);
        }

        public override string Texto() => "Proagros não acionados até o vencimento";
    }
    
    internal sealed class FiltroPropostaDoTecnicoInativaUltimosDias : BaseFiltroPropostasInativasUltimosDias
    {
        public FiltroPropostaDoTecnicoInativaUltimosDias(IConfiguracoes configuracoes) : base(configuracoes)
        {
        }

        /// <summary>
        /// The base class supplies the inactive-within-days logic. This override only chooses the
        /// technical-analysis group of statuses.
        /// </summary>
        protected override StatusDaProposta[] StatusDaProposta()
        {
            return StatusDaPropostaAgrupado.AnaliseTecnica;
        }
    }
}

/*
 * Builds the formalization-cell dashboard from a proposal list and three dossier groups. Users who
 * are not responsible for formalization get both parts empty. Settings go to the filters that read
 * deadlines or day counts when they are built. The parts are joined with Union, which drops
 * entries its comparer treats as equal. BNDES and non-BNDES cases are split by applying ComBndes
 * or SemBndes to the same filter class in the two parts.
 */
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Dossies;
using ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao
{
    internal sealed class FiltrosCelulaFormalizacao : FiltrosBase
    {
        public FiltrosCelulaFormalizacao(IConfiguracoes configuracoes, Usuario usuario, bool telaDePesquisa) : base(configuracoes, usuario, telaDePesquisa) { }

        public override IEnumerable<FiltroDeProposta> Filtros()
        {
            return Propostas().Union(Dossies());
        }

        private IEnumerable<FiltroDeProposta> Propostas()
        {
            var filtros = new List<FiltroDeProposta>();

            if (!UsuarioHelper.EhResponsavelPelaFormalizacao(Usuario))
                return filtros;

            // Non-BNDES proposals that nobody has checked out. The next line shows the same step
            // under this user's checkout.
            filtros.Add(new FiltroPropostaNaCelulaDeFormalizacao().SemBndes().ComPrioridade().SemCheckout(Usuario));
            filtros.Add(new FiltroPropostaPendenteDaMinhaLiberacaoDoKit().EmCheckout(Usuario));
            filtros.Add(new FiltroPropostasAguardandoRecebimentoDoDossieFisico());
            // Another open/held pair, for the physical-dossier conference: first without checkout,
            // then under this user's checkout.
            filtros.Add(new FiltroPropostasAguardandoConferenciaDoDossieFisico().ComPrioridade().SemCheckout(Usuario));
            filtros.Add(new FiltroPropostaAguardandoMinhaConferenciaDoDossieFisico().ComPrioridade().EmCheckout(Usuario));
            filtros.Add(new FiltroPropostaAguardandoConclusaoDokit());
            filtros.Add(new FiltroPropostaPendenteDeFinalizacaoDoKit().ComPrioridade());
            filtros.Add(new FiltroPropostasAguardandoAssinaturaEletronica().ComPrioridade());
            filtros.Add(new FiltroPropostaComAnexosPendentesDeAnalise());
            filtros.Add(new FiltroPropostaComCartaAguardandoQuitacao());
            filtros.Add(new FiltroPropostaComCartaAguardandoImpressao());
            // Filters that read settings get Configuracoes here. The day window and the release
            // deadline are fixed when each filter is built.
            filtros.Add(new FiltroPropostaComCartaImpressasNosUltimosDias(Configuracoes));
            filtros.Add(new FiltroPropostaAguardandoAjustesDaContratacao());
            filtros.Add(new FiltroPropostaAguardandoAjustesDaContratacaoComPrazoFinalizado());
            filtros.Add(new FiltroPropostaPrazoDeLiberacao(Configuracoes));

            // Every proposal filter gets the same group title, and the list keeps whatever Grupo
            // returns.
            for (int i = 0; i < filtros.Count; i++)
                filtros[i] = filtros[i].Grupo("Aguardando análise da célula de formalização");

            return filtros;
        }

        private IEnumerable<FiltroDeProposta> Dossies()
        {
            if (!UsuarioHelper.EhResponsavelPelaFormalizacao(Usuario))
                return new FiltroDeProposta[] { };

            // Capacities on the three lists match their entry counts of two, five and seven.
            var filtrosInvestimentoCusteio = new List<FiltroDeProposta>(2)
            {
                new FiltroPropostasComDossieAguardandoFinalizacaoNaAgencia(Configuracoes).SemBndes(),
                new FiltroPropostasComDossieFinalizadoPelaAgencia().SemBndes()
            };

            // Grupo is applied before NaAba, so the tab is set on the grouped result.
            for (int i = 0; i < filtrosInvestimentoCusteio.Count; i++)
                filtrosInvestimentoCusteio[i] = filtrosInvestimentoCusteio[i].Grupo("Investimento/Custeio").NaAba("Dossiê");

            var filtrosPreFormalistica = new List<FiltroDeProposta>(5)
            {
                new FiltroPropostaNaCelulaDeFormalizacao().NaAba("Dossiê").ComBndes().ComPrioridade().SemCheckout(Usuario),
                new FiltroPropostasAguardandoEnvioDeDocumentosDaFormalizacao(),
                new FiltroPropostasEmAnaliseDeDocumentosDaFormalizacao(),
                new FiltroPropostaEmBndesSegundaAnaliseNaGop(),
                new FiltroPropostaEmBndesSegundaAnaliseNaGopSolicitacaoDeAjuste()
            };

            for (int i = 0; i < filtrosPreFormalistica.Count; i++)
                filtrosPreFormalistica[i] = filtrosPreFormalistica[i].Grupo("BNDES pré formalística");

            var filtrosPosFormalistica = new List<FiltroDeProposta>(7)
            {
                new FiltroPropostasAguardandoLiberacao(Configuracoes).ComBndes(),
                new FiltroPropostasComRecursoLiberadoEstourandoOPrazo(Configuracoes),
                new FiltroPropostasComRecursoLiberado(),
                new FiltroPropostasAguardandoEnvioDoChecklist(),
                new FiltroPropostasEmAnaliseDeLiberacao(),
                new FiltroPropostasAnalisadasEAguardandoEnvioAGop(),
                new FiltroPropostasEmAnaliseNaGop()
            };

            for (int i = 0; i < filtrosPosFormalistica.Count; i++)
                filtrosPosFormalistica[i] = filtrosPosFormalistica[i].Grupo("BNDES pós formalística");

            // Union keeps the groups in first-seen order: Investimento/Custeio, then pré, then pós
            // formalística, with duplicates dropped.
            return filtrosInvestimentoCusteio.Union(filtrosPreFormalistica).Union(filtrosPosFormalistica);
        }
    }
}

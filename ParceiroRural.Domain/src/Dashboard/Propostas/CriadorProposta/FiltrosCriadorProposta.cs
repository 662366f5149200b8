/*
 * Builds the dashboard filter set for proposal creators. Non-creators get nothing. For creators,
 * six private builders each return a list of filters already scoped to the user or to the user's
 * service units and tagged with a group, and sometimes with a tab. Filtros joins these lists in a
 * fixed order. The unit ids are computed once in the constructor and shared by every builder that
 * restricts by unit.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Dossies;
using ParceiroRural.Domain.Dashboard.Propostas.AnalistaSureg;
using ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Dashboard.Propostas.Tecnico;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Dashboard.OfertasProntas.Agencia;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    public sealed class FiltrosCriadorProposta : FiltrosBase
    {
        /// <summary>
        /// Ids of the user's service units, filled in the constructor and only read afterwards;
        /// used to limit filters by unit instead of by creator.
        /// </summary>
        private readonly List<int> _idsDasUnidadesDeAtendimento;
        
        public FiltrosCriadorProposta(IConfiguracoes configuracoes, Usuario usuario, bool telaDePesquisa) : base(configuracoes, usuario, telaDePesquisa)
        {
            _idsDasUnidadesDeAtendimento = UsuarioHelper.IdsDasUnidades(Usuario);
        }
        
        public override IEnumerable<FiltroDeProposta> Filtros()
        {
            if (!UsuarioHelper.EhCriador(Usuario))
            {
                return System.Array.Empty<FiltroDeProposta>();
            }
            
            // All six builders run as soon as this line runs. Union itself is lazy and drops any
            // filter that the default equality of FiltroDeProposta treats as equal to one already
            // yielded, keeping the first one found in section order.
            return Propostas().Union(Revendas()).Union(Geral()).Union(Dossie()).Union(OfertasProntas()).Union(Proagros());
        }

        private IEnumerable<FiltroDeProposta> Propostas()
        {
            // The capacity of 1 + 25 matches the 26 entries below; it is only a size hint. The
            // first five entries are limited to proposals without a reseller or direction. On the
            // first entry the priority is set before that wrapper is applied; on the fourth and
            // fifth it is set on the wrapper's result. The attachments-pending and
            // release-deadline filters are limited by unit instead of by creator.
            var propostas = new List<FiltroDeProposta>(1 + 25)
            {
                FiltroDePropostaHelper.SemRevendaEDirecionado(new FiltroPropostaEmEdicao().Criador(Usuario).ComPrioridade()),
                FiltroDePropostaHelper.SemRevendaEDirecionado(new FiltroPropostaEmAnaliseTecnicaGeral().Criador(Usuario)),
                FiltroDePropostaHelper.SemRevendaEDirecionado(new ParceiroRural.Domain.Dashboard.Propostas.AnalistaSureg.FiltroPropostaEmAnaliseSuregGeral().Criador(Usuario)),
                FiltroDePropostaHelper.SemRevendaEDirecionado(new FiltroPropostaEmEdicaoDevolvidaPeloTecnico().Criador(Usuario)).ComPrioridade(),
                FiltroDePropostaHelper.SemRevendaEDirecionado(new FiltroPropostaEmEdicaoDevolvidaPelaSureg().Criador(Usuario)).ComPrioridade(),
                new FiltroPropostaAguardandoAlcadaCoordenador().Criador(Usuario),
                new FiltroPropostaAguardandoAtualizacaoDoCadastro().Criador(Usuario),
                new FiltroPropostaAguardandoCadastroDaOperacao().Criador(Usuario),
                new FiltroPropostaAguardandoAprovacaoDeCredito().Criador(Usuario),
                new FiltroPropostaNaCelulaDeFormalizacao().Criador(Usuario),
                new FiltroPropostaComAnexosPendentes().Unidades(_idsDasUnidadesDeAtendimento),
                new FiltroPropostasAguardandoConferenciaDoDossieFisico().Criador(Usuario),
                new FiltroPropostaAguardandoAjustes().Criador(Usuario),

                new FiltroPropostaComKitLiberado().Criador(Usuario),
                new FiltroPropostaComKitImpresso().Criador(Usuario),
                new FiltroPropostaPendenteDeFinalizacaoDoKit().Criador(Usuario).Visibilidade(TelaDePesquisa),
                new FiltroPropostaComKitFinalizado().Criador(Usuario).Visibilidade(TelaDePesquisa),
                new FiltroPropostaComRecursoLiberado().Criador(Usuario).Visibilidade(TelaDePesquisa),
                
                new FiltroPropostasAguardandoAssinaturaEletronica().Criador(Usuario),

                new FiltroPropostaReprovadaUltimosDias(Configuracoes).Criador(Usuario),
                new FiltroPropostaReprovada().Criador(Usuario).Visibilidade(TelaDePesquisa),
                
                new FiltroPropostaCanceladaUltimosDias(Configuracoes).Criador(Usuario),
                new FiltroPropostaCancelada().Criador(Usuario).Visibilidade(TelaDePesquisa),

                new FiltroPropostaInativaUltimosDias(Configuracoes).Criador(Usuario),

                new FiltroPropostaComKitAdicionalLiberado().Criador(Usuario).ComPrioridade(),
                new FiltroPropostaPrazoDeLiberacao(Configuracoes).Unidades(_idsDasUnidadesDeAtendimento)
            };
            
            for (int i = 0; i < propostas.Count; i++)
            {
                // Every "my proposals" filter is tagged with the same group after the list is
                // built, so new entries get the tag without extra code.
                propostas[i] = FiltroDePropostaHelper.Grupo(propostas[i], "Minhas propostas");
            }
            
            return propostas;
        }
        
        private IEnumerable<FiltroDeProposta> Revendas()
        {
            // These are the reseller or directed counterparts of the creator's own filters. Each
            // one is wrapped with ComRevendaOuDirecionado here, and the loop below adds the
            // creator limit.
            var propostas = new List<FiltroDeProposta>(1 + 6)
            {
                FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostaEmEdicaoGeral()),
                FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostaEmAnaliseTecnicaGeral()),
                FiltroDePropostaHelper.ComRevendaOuDirecionado(new ParceiroRural.Domain.Dashboard.Propostas.AnalistaSureg.FiltroPropostaEmAnaliseSuregGeral()),

                FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostaAguardandoAnaliseDaGop()),

                FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostaComKitLiberado()),
                FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostaComKitImpresso()),
                FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostasAguardandoRegularizacaoDeAnexo(Usuario))
            };
            
            for (int i = 0; i < propostas.Count; i++)
            {
                // The wrappers are applied from the inside out: creator limit, then the
                // "Direcionado" group, then the "Revenda" tab.
                propostas[i] = FiltroDePropostaHelper.NaAba(FiltroDePropostaHelper.Grupo(FiltroDePropostaHelper.Criador(propostas[i], Usuario), "Direcionado"), "Revenda");
            }
            
            return propostas;
        }

        private IEnumerable<FiltroDeProposta> OfertasProntas()
        {
            var propostas = new List<FiltroDeProposta>(2)
            {
                new FiltroOfertasProntasNaoSolicitadas(),
                new FiltroOfertasProntasComAnexosPendentesNaAgencia(),
            };
            
            for (int i = 0; i < propostas.Count; i++)
            {
                // Ready-made offers use the instance Criador method instead of the helper and
                // share the "Revenda" tab under their own group.
                propostas[i] = FiltroDePropostaHelper.NaAba(FiltroDePropostaHelper.Grupo(propostas[i].Criador(Usuario), "Oferta pronta"), "Revenda");
            }
            
            return propostas;
        }

        private IEnumerable<FiltroDeProposta> Geral()
        {
            // Administrators and users with more than one profile get no general section. Only
            // single-profile, non-admin creators see these unit-wide filters.
            if (Usuario.Colaborador.Administrador || !UsuarioHelper.PossuiSomenteUmPerfil(Usuario))
            {
                return System.Array.Empty<FiltroDeProposta>();
            }

            var geral = new List<FiltroDeProposta>(1 + 6)
            {
                new FiltroPropostasAguardandoConferenciaDoDossieFisico().Visibilidade(TelaDePesquisa),
                new FiltroPropostaPendenteDeFinalizacaoDoKit().Visibilidade(TelaDePesquisa),
                new FiltroPropostaComKitLiberado(),
                new FiltroPropostaComKitImpresso(),
                new FiltroPropostaComKitFinalizado().Visibilidade(TelaDePesquisa),
                new FiltroPropostaComRecursoLiberado().Visibilidade(TelaDePesquisa),
                new FiltroPropostasAguardandoAssinaturaEletronica()
            };
            
            for (int i = 0; i < geral.Count; i++)
            {
                // NaoCriador together with the unit ids shows proposals from the user's units that
                // were created by someone else, which complements the creator-scoped "Minhas
                // propostas" section.
                geral[i] = FiltroDePropostaHelper.Grupo(FiltroDePropostaHelper.NaoCriador(geral[i], Usuario).Unidades(_idsDasUnidadesDeAtendimento), "Geral");
            }
            
            return geral;
        }
        
        private IEnumerable<FiltroDeProposta> Proagros()
        {
            // Only administrators are excluded here. The profile-count check used in Geral does
            // not apply.
            if (Usuario.Colaborador.Administrador)
            {
                return System.Array.Empty<FiltroDeProposta>();
            }

            var propostas = new List<FiltroDeProposta>(2)
            {
                new FiltroProagroNaoAcionado().Visibilidade(TelaDePesquisa),
                new FiltroProagroNaoAcionadoUltimosDias()
            };

            for (int i = 0; i < propostas.Count; i++)
            {
                // Here the tab is set before the group, the reverse of the order used in Revendas
                // and OfertasProntas.
                propostas[i] = FiltroDePropostaHelper.Grupo(FiltroDePropostaHelper.NaAba(propostas[i].Unidades(_idsDasUnidadesDeAtendimento), "Proagro"), "Geral");
            }

            return propostas;
        }
        
        private IEnumerable<FiltroDeProposta> Dossie()
        {
            // Every dossier filter is limited to the user's units. These two are also limited to
            // proposals without a reseller or direction and go under the "Investimento/Custeio"
            // group.
            var casaVerde = new List<FiltroDeProposta>(2)
            {
                new FiltroPropostasComDossieAguardandoFinalizacaoNaAgencia(Configuracoes),
                new FiltroPropostasComDossieFinalizadoPelaAgencia()
            };

            for (int i = 0; i < casaVerde.Count; i++)
            {
                casaVerde[i] = FiltroDePropostaHelper.Grupo(FiltroDePropostaHelper.SemRevendaEDirecionado(casaVerde[i].Unidades(_idsDasUnidadesDeAtendimento)), "Investimento/Custeio");
            }
            
            var armazenagem = new List<FiltroDeProposta>(2 + 1)
            {
                new FiltroPropostaEmBndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste(),
                new FiltroPropostasAguardandoEnvioDeDocumentosDaFormalizacao(),
                new FiltroPropostaEmBndesSegundaAnaliseNaGopSolicitacaoDeAjuste()
            };

            for (int i = 0; i < armazenagem.Count; i++)
            {
                armazenagem[i] = FiltroDePropostaHelper.Grupo(armazenagem[i].Unidades(_idsDasUnidadesDeAtendimento), "BNDES pré formalística");
            }
            
            // The recurso-liberado deadline filter takes its limit from configuration and is
            // marked as a priority.
            var bndes = new List<FiltroDeProposta>(3)
            {
                new FiltroPropostasAguardandoEnvioDoChecklist(),
                new FiltroPropostasComRecursoLiberadoEstourandoOPrazo(Configuracoes).ComPrioridade(),
                new FiltroPropostasEmAnaliseDeLiberacao()
            };

            for (int i = 0; i < bndes.Count; i++)
            {
                bndes[i] = FiltroDePropostaHelper.Grupo(bndes[i].Unidades(_idsDasUnidadesDeAtendimento), "BNDES pós formalística");
            }

            // The three groups are joined in this order, which puts them in the dossier section in
            // the same order.
            return casaVerde.Union(armazenagem).Union(bndes);
        }
    }
}

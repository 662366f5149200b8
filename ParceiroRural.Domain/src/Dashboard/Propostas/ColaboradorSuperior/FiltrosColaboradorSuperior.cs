/*
 * Builds the "Geral" group of dashboard filters for supervisory users. Filtros returns an empty
 * list when the user has no Colaborador. Otherwise a permission check decides whether the full
 * list of proposal-stage filters is added. For unit managers who are neither administrators nor
 * general-counter viewers, every filter is also restricted to their unit ids, and at the end every
 * entry is tagged with group "Geral".
 */
using ParceiroRural.Domain.Dashboard;
using ParceiroRural.Domain.Dashboard.Propostas.AnalistaSureg;
using ParceiroRural.Domain.Dashboard.Propostas.AssessorDeSeguros;
using ParceiroRural.Domain.Dashboard.Propostas.CelulaDigitacao;
using ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao;
using ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dashboard.Propostas.ColaboradorSuperior
{
    internal sealed class FiltrosColaboradorSuperior : FiltrosBase
    {
        public FiltrosColaboradorSuperior(IConfiguracoes configuracoes, Usuario usuario, bool telaDePesquisa)
            : base(configuracoes, usuario, telaDePesquisa)
        {
        }

        public override IEnumerable<FiltroDeProposta> Filtros()
        {
            var retorno = new List<FiltroDeProposta>();

            // Stays false unless permission is granted and the user is a unit-level manager; it
            // decides whether the Unidades restriction below is applied.
            bool unidadesAtendimento = false;

            var gerente = Usuario.Colaborador;

            if (gerente == null)
            {
                return retorno;
            }

            // Administrators, general-counter viewers and the two manager roles always qualify.
            // Analista Sureg, alçada coordinator, digitação and formalização roles qualify only on
            // the search screen, that is, when TelaDePesquisa is true.
            bool permissao = gerente.Administrador || UsuarioHelper.PodeVisualizarContadorGeral(Usuario) || UsuarioHelper.EhGerenteAdministrativoFinanceiro(Usuario) || UsuarioHelper.EhGerenteUnidadeAtendimento(Usuario)
                || (TelaDePesquisa && (UsuarioHelper.EhAnalistaSureg(Usuario) || UsuarioHelper.EhResponsavelAlcadaCoordenador(Usuario) || UsuarioHelper.EhResponsavelPelaDigitacao(Usuario) || UsuarioHelper.EhResponsavelPelaFormalizacao(Usuario)));

            if (permissao)
            {
                // Example: a gerente de unidade de atendimento who is not an administrator and
                // cannot see the general counter gets true, so the list is narrowed to their
                // units. An administrator who also holds that role gets false and keeps the
                // unrestricted list.
                unidadesAtendimento = !gerente.Administrador && !UsuarioHelper.PodeVisualizarContadorGeral(Usuario)
                    && (UsuarioHelper.EhGerenteAdministrativoFinanceiro(Usuario) || UsuarioHelper.EhGerenteUnidadeAtendimento(Usuario));

                retorno.Add(new FiltroPropostaEmEdicaoGeral());
                retorno.Add(new FiltroPropostaEmAnaliseTecnicaGeral());
                retorno.Add(FiltroDePropostaHelper.SemPreAprovado(new FiltroPropostaEmAnaliseSuregGeral()));
                retorno.Add(new FiltroPropostaEmAnaliseSuregPreAprovada());
                retorno.Add(new FiltroPropostaAguardandoAlcadaCoordenador());
                retorno.Add(new FiltroPropostaAguardandoAtualizacaoDoCadastro());
                retorno.Add(new FiltroPropostaAguardandoCadastroDaOperacao());
                retorno.Add(new FiltroPropostaAguardandoAprovacaoDoCredito());
                retorno.Add(new FiltroPropostaNaCelulaDeFormalizacao());
                retorno.Add(new FiltroPropostasAguardandoConferenciaDoDossieFisico());
                retorno.Add(new FiltroPropostaComKitLiberado());
                retorno.Add(new FiltroPropostaComKitImpresso());
                retorno.Add(new FiltroPropostaAguardandoConclusaoDokit());
                retorno.Add(new FiltroPropostaPendenteDeFinalizacaoDoKit());
                retorno.Add(new FiltroPropostaComKitFinalizado());
                // Visibilidade receives TelaDePesquisa, so these entries depend on which screen
                // builds the list; the other entries are added unconditionally.
                retorno.Add(FiltroDePropostaHelper.Visibilidade(new FiltroPropostaComRecursoLiberado(), TelaDePesquisa));
                retorno.Add(new FiltroPropostasAguardandoAssinaturaEletronica());
                retorno.Add(new FiltroPropostaReprovadaUltimosDias(Configuracoes));
                retorno.Add(FiltroDePropostaHelper.Visibilidade(new FiltroPropostaReprovada(), TelaDePesquisa));
                retorno.Add(new FiltroPropostaCanceladaUltimosDias(Configuracoes));
                retorno.Add(FiltroDePropostaHelper.Visibilidade(new FiltroPropostaCancelada(), TelaDePesquisa));
                retorno.Add(new FiltroPropostaComKitAdicionalLiberado());
                retorno.Add(new FiltroPropostaPassivelDeSeguroUltimosDias(Configuracoes));
                retorno.Add(new FiltroPropostaComSeguroContratadoUltimosDias(Configuracoes));
                retorno.Add(new FiltroPropostaAguardandoAjustes());
                retorno.Add(FiltroDePropostaHelper.ComPrioridade(new FiltroPropostaComAnexosPendentesVencidos(Configuracoes)));

                if (unidadesAtendimento)
                {
                    // The unit ids are read once, and the same list is passed to every Unidades
                    // wrapper.
                    List<int> idsUnidades = UsuarioHelper.IdsDasUnidades(Usuario);
                    for (int i = 0; i < retorno.Count; i++)
                    {
                        retorno[i] = FiltroDePropostaHelper.Unidades(retorno[i], idsUnidades);
                    }
                }
            }

            // Also runs when permissao is false; in that case the list is empty and nothing is
            // tagged.
            for (int i = 0; i < retorno.Count; i++)
            {
                retorno[i] = FiltroDePropostaHelper.Grupo(retorno[i], "Geral");
            }

            return retorno;
        }
    }
}

/*
 * Builds the dashboard filters for a técnico and returns nothing unless EhTecnico holds. Four
 * lists are unioned in this order: own proposals grouped "Aguardando análise da ASTEC", a single
 * "Geral" entry, the Revenda tab entries grouped "Direcionado", and, for a técnico who manages
 * others, filters covering the managed técnicos. Entries in the first three lists are wrapped by
 * Tecnico for the current Usuario before Grupo and NaAba are applied. Gerente instead wraps its
 * entries with GerenteTecnico over the managed ids.
 */
using ParceiroRural.Domain.Dashboard;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Dashboard.Propostas.Tecnico;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Dashboard.Propostas.Tecnico
{
    internal sealed class FiltrosTecnico : FiltrosBase
    {
        public FiltrosTecnico(IConfiguracoes configuracoes, Usuario usuario, bool telaDePesquisa)
            : base(configuracoes, usuario, telaDePesquisa)
        {
        }

        public override IEnumerable<FiltroDeProposta> Filtros()
        {
            if (!UsuarioHelper.EhTecnico(Usuario))
            {
                return new FiltroDeProposta[0];
            }

            // Each helper runs as soon as Filtros is called, and Union keeps the first occurrence
            // of equal entries in the order shown.
            return Propostas().Union(Geral()).Union(Revendas()).Union(Gerente());
        }

        private IEnumerable<FiltroDeProposta> Propostas()
        {
            // Entries wrapped in Visibilidade receive TelaDePesquisa, so whether they appear
            // follows the screen; the other entries are always listed.
            var retorno = new List<FiltroDeProposta>(17)
            {
                FiltroDePropostaHelper.Visibilidade(new FiltroTodas(), TelaDePesquisa),
                FiltroDePropostaHelper.ComPrioridade(FiltroDePropostaHelper.ComTexto(
                    new FiltroPropostaEmAnaliseTecnica(),
                    "Aguardando projeto técnico")),
                new FiltroPropostaEmAnaliseTecnicaDevolvidoPeloCriador(),
                new FiltroPropostaEmAnaliseTecnicaDevolvidoPelaSureg(),
                FiltroDePropostaHelper.ComTexto(new FiltroPropostaEmEdicaoGeral(), "Propostas na agência"),
                FiltroDePropostaHelper.SemRevendaEDirecionado(new FiltroPropostaEmAnaliseSuregParaOTecnico()),
                FiltroDePropostaHelper.ComTexto(new FiltroPropostaComKitLiberado(), "Kit liberado"),
                new FiltroPropostaAtiva(),
                new FiltroPropostaComAnexosPendentes(),
                FiltroDePropostaHelper.Visibilidade(new FiltroPropostaComRecursoLiberado(), TelaDePesquisa),
                new FiltroPropostaCanceladaUltimosDias(Configuracoes),
                FiltroDePropostaHelper.Visibilidade(new FiltroPropostaCancelada(), TelaDePesquisa),
                FiltroDePropostaHelper.Visibilidade(FiltroDePropostaHelper.ComTexto(
                    new FiltroPropostaEmEdicaoDevolvidaPeloTecnico(),
                    "Devolvida para o Criador/Gerente (re-análise)"), TelaDePesquisa),
                FiltroDePropostaHelper.Visibilidade(new FiltroProagroNaoAcionado(), TelaDePesquisa),
                new FiltroProagroNaoAcionadoUltimosDias(),
                new FiltroPropostaDoTecnicoInativaUltimosDias(Configuracoes),
                FiltroDePropostaHelper.Visibilidade(new FiltroPropostasSemProdutividadeInformada(), TelaDePesquisa)
            };

            for (int i = 0; i < retorno.Count; i++)
            {
                // Tecnico wraps first and Grupo is outermost, so every entry is tied to this
                // Usuario and placed in group "Aguardando análise da ASTEC".
                retorno[i] = FiltroDePropostaHelper.Grupo(FiltroDePropostaHelper.Tecnico(
                    retorno[i],
                    Usuario),
                    "Aguardando análise da ASTEC");
            }

            return retorno;
        }

        private IEnumerable<FiltroDeProposta> Revendas()
        {
            // Contains the technical-analysis, Sureg-for-técnico and regularização filters also
            // found in Propostas, each restricted with ComRevendaOuDirecionado for the Revenda
            // tab.
            var retorno = new List<FiltroDeProposta>(3)
            {
                FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostaEmAnaliseTecnica()),
                FiltroDePropostaHelper.ComTexto(
                    FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostaEmAnaliseSuregParaOTecnico()),
                    "Aguardando projeto técnico"),
                FiltroDePropostaHelper.ComRevendaOuDirecionado(
                    new FiltroPropostasAguardandoRegularizacaoDeAnexo(Usuario))
            };

            for (int i = 0; i < retorno.Count; i++)
            {
                retorno[i] = FiltroDePropostaHelper.NaAba(
                    FiltroDePropostaHelper.Grupo(FiltroDePropostaHelper.Tecnico(retorno[i], Usuario), "Direcionado"),
                    "Revenda");
            }

            return retorno;
        }

        private IEnumerable<FiltroDeProposta> Geral()
        {
            var retorno = new List<FiltroDeProposta>(1)
            {
                FiltroDePropostaHelper.Visibilidade(new FiltroPropostasSemProdutividadeInformada(), !TelaDePesquisa)
            };

            for (int i = 0; i < retorno.Count; i++)
            {
                retorno[i] = FiltroDePropostaHelper.Grupo(FiltroDePropostaHelper.Tecnico(
                    retorno[i],
                    Usuario),
                    "Geral");
            }

            return retorno;
        }

        private IEnumerable<FiltroDeProposta> Gerente()
        {
            var retorno = new List<FiltroDeProposta>();

            var gerente = Usuario.TecnicoAgronomo;

            // A técnico who is not a manager gets no entries from this list.
            if (!gerente.Gerente)
            {
                return retorno;
            }

            List<int> idsTecnicos = TecnicoAgronomoHelper.IdsTecnicosGerenciados(gerente);

            // A manager with no managed técnicos also gets an empty list.
            if (!idsTecnicos.Any())
            {
                return retorno;
            }

            retorno.Add(new FiltroPropostaEmAnaliseTecnica());
            retorno.Add(new FiltroPropostaEmAnaliseTecnicaDevolvidoPeloCriador());
            retorno.Add(new FiltroPropostaEmAnaliseTecnicaDevolvidoPelaSureg());
            retorno.Add(new FiltroPropostaEmAnaliseSuregParaOTecnico());
            retorno.Add(new FiltroPropostaComAnexosPendentes());
            retorno.Add(FiltroDePropostaHelper.Visibilidade(new FiltroPropostaComRecursoLiberado(), TelaDePesquisa));
            retorno.Add(new FiltroPropostaCanceladaUltimosDias(Configuracoes));
            retorno.Add(FiltroDePropostaHelper.Visibilidade(new FiltroPropostaCancelada(), TelaDePesquisa));
            retorno.Add(FiltroDePropostaHelper.Visibilidade(
                FiltroDePropostaHelper.ComTexto(
                    new FiltroPropostaEmEdicaoDevolvidaPeloTecnico(),
                    "Devolvida para o Criador/Gerente (re-análise)"), TelaDePesquisa));

            // These entries get no Grupo or NaAba wrapper; GerenteTecnico ties each one to the
            // managed técnicos' ids rather than to the current Usuario.
            for (int i = 0; i < retorno.Count; i++)
            {
                retorno[i] = FiltroDePropostaHelper.GerenteTecnico(retorno[i], idsTecnicos);
            }

            return retorno;
        }
    }
}

/*
 * Builds administrators' dashboard filters as the union of two groups: the in-progress filter
 * labelled "Administrador" and the two DataEnviadoSureg date filters labelled "Geral". Both groups
 * are empty unless the user is a collaborator flagged as administrator.
 */
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Propostas;
using ParceiroRural.Domain.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Dashboard.Propostas.Administrador
{
    internal sealed class FiltrosAdministrador : FiltrosBase
    {
        public FiltrosAdministrador(IConfiguracoes configuracoes, Usuario usuario, bool telaDePesquisa) : base(configuracoes, usuario, telaDePesquisa)
        {
        }

        public override IEnumerable<FiltroDeProposta> Filtros()
        {
            // Union is deferred, so both lists are built only when the result is enumerated.
            return Propostas().Union(PropostasAnteriores());
        }

        private IEnumerable<FiltroDeProposta> Propostas()
        {
            List<FiltroDeProposta> filtros = new List<FiltroDeProposta>();

            // The left test runs first, so Colaborador.Administrador is read only for users that
            // EhColaborador accepts.
            if (!UsuarioHelper.EhColaborador(Usuario) || !Usuario.Colaborador.Administrador)
            {
                return filtros;
            }

            // Only this filter goes through Visibilidade with the search-screen flag; the date
            // filters below are added unwrapped.
            filtros.Add(FiltroDePropostaHelper.Visibilidade(new FiltroPropostaEmAndamento(), TelaDePesquisa));

            // An indexed loop, because each entry is replaced by the wrapper that Grupo returns.
            for (int i = 0; i < filtros.Count; i++)
            {
                filtros[i] = FiltroDePropostaHelper.Grupo(filtros[i], "Administrador");
            }

            return filtros;
        }

        private IEnumerable<FiltroDeProposta> PropostasAnteriores()
        {
            List<FiltroDeProposta> filtros = new List<FiltroDeProposta>();

            if (!UsuarioHelper.EhColaborador(Usuario) || !Usuario.Colaborador.Administrador)
            {
                return filtros;
            }

            filtros.Add(new FiltroPropostaEnviadaParaSedeNoUltimoDiaUtil());
            filtros.Add(new FiltroPropostaEnviadaParaSedeHaDoisDiasAtras());

            for (int i = 0; i < filtros.Count; i++)
            {
                filtros[i] = FiltroDePropostaHelper.Grupo(filtros[i], "Geral");
            }

            return filtros;
        }
    }
}

/*
 * Builds the dashboard filter list for an intern user. Non-interns get an empty list. Otherwise
 * the single productivity filter is restricted to the user's service units and placed in the Geral
 * group.
 */
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Helpers;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dashboard.Propostas.Estagiario
{
    public sealed class FiltrosEstagiario : FiltrosBase
    {
        public FiltrosEstagiario(IConfiguracoes configuracoes, Usuario usuario, bool telaDePesquisa)
            : base(configuracoes, usuario, telaDePesquisa)
        {
        }

        public override IEnumerable<FiltroDeProposta> Filtros()
        {
            var list = new List<FiltroDeProposta>();
            if (!UsuarioHelper.EhEstagiario(Usuario))
                return list;

            list.Add(new FiltroPropostasSemProdutividadeInformada());

            // Each entry is replaced by a wrapped filter. Unidades first adds the unit condition,
            // and Grupo then decorates that result, so the group decorator ends up outermost.
            for (int i = 0; i < list.Count; i++)
            {
                list[i] = list[i].Unidades(Usuario.IdsDasUnidades()).Grupo("Geral");
            }

            return list;
        }
    }
}

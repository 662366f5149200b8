/*
 * Builds the insurance-advisor dashboard filters. Users who are not insurance advisors get an
 * empty list. Advisors get the insurable and insured-recently filters, each placed in the "Geral"
 * group.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Dashboard.Propostas.AssessorDeSeguros
{
    public sealed class FiltrosAssessorDeSeguros : FiltrosBase
    {
        public FiltrosAssessorDeSeguros(IConfiguracoes configuracoes, Usuario usuario, bool telaDePesquisa) : base(configuracoes, usuario, telaDePesquisa)
        {
        }

        public override IEnumerable<FiltroDeProposta> Filtros()
        {
            var propostas = new List<FiltroDeProposta>();
            
            // An empty list is returned instead of null, so callers can always enumerate the
            // result.
            if (!UsuarioHelper.EhAssessorDeSeguros(Usuario))
            {
                return propostas;
            }
            
            propostas.Add(new FiltroPropostaPassivelDeSeguroUltimosDias(Configuracoes));
            propostas.Add(new FiltroPropostaComSeguroContratadoUltimosDias(Configuracoes));
            
            // Grupo returns a filter that is written back into the slot, so the list holds the
            // grouped version of each filter.
            for (int i = 0; i < propostas.Count; i++)
            {
                propostas[i] = FiltroDePropostaHelper.Grupo(propostas[i], "Geral");
            }
            
            return propostas;
        }
    }
}

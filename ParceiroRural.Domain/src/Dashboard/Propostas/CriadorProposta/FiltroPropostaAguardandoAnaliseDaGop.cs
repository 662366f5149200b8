/*
 * Lists proposals whose status is in the AguardandoLiberacaoDoKit group and shows them with a
 * fixed label about GOP analysis.
 */
using LinqKit;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaAguardandoAnaliseDaGop : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            // Reports the PropostaPendenteDeFinalizacaoDoKit search entry, so a search by that
            // value reaches this filter.
            return FiltroDePesquisa.PropostaPendenteDeFinalizacaoDoKit;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => StatusDaPropostaAgrupado.AguardandoLiberacaoDoKit.Contains(p.Status);
        }

        public override string Texto()
        {
            // This fixed label replaces whatever the base Texto would produce.
            return "aguardando análise da GOP";
        }
    }
}

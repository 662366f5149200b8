/*
 * Builds the coordinator-approval dashboard group. A user who is not responsible for coordinator
 * approval gets an empty list. Any other user gets two filters over the same base predicate, split
 * by checkout, both labelled with one group title.
 */
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dashboard.Propostas.AlcadaCoordenador
{
	internal sealed class FiltrosAlcadaCoordenador : FiltrosBase
    {
        public FiltrosAlcadaCoordenador(IConfiguracoes configuracoes, Usuario usuario, bool telaDePesquisa) : base(configuracoes, usuario, telaDePesquisa) { }

        public override IEnumerable<FiltroDeProposta> Filtros()
        {
            var filtros = new List<FiltroDeProposta>();

            if (!UsuarioHelper.EhResponsavelAlcadaCoordenador(Usuario))
                return filtros;

            // The base filter with SemCheckout lists work that nobody has checked out. Its
            // subclass on the next line, with EmCheckout, lists what this user holds.
            filtros.Add(new FiltroPropostaAguardandoAlcadaCoordenador().SemCheckout(Usuario).ComPrioridade());
            filtros.Add(new FiltroPropostaPendenteDaMinhaAlcadaCoordenador().EmCheckout(Usuario));

            for (int i = 0; i < filtros.Count; i++)
                filtros[i] = filtros[i].Grupo("Aguardando análise da alçada de coordenador");

            return filtros;
        }
    }
}

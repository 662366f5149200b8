/*
 * Keeps the predicate of the coordinator-approval waiting filter it extends, changing only the
 * search key and forcing priority. The coordinator list pairs it with EmCheckout, so it shows this
 * user's checkouts.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Propostas.Enums;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.AlcadaCoordenador
{
	internal sealed class FiltroPropostaPendenteDaMinhaAlcadaCoordenador : FiltroPropostaAguardandoAlcadaCoordenador
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostaPendenteDaMinhaAlcadaCoordenador;
        public override bool Prioridade() => true;
    }
}

/*
 * Keeps the formalization-cell predicate with its own search key and forced priority. The
 * formalization list adds EmCheckout, so it shows this user's checkouts.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao
{
    internal sealed class FiltroPropostaPendenteDaMinhaLiberacaoDoKit : FiltroPropostaNaCelulaDeFormalizacao
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostaPendenteDaMinhaLiberacaoDoKit;

        public override bool Prioridade() => true;
    }
}

/*
 * Reuses the physical-dossier-sent predicate under its own search key. The formalization list adds
 * priority and EmCheckout, so it shows this user's checkouts.
 */
using ParceiroRural.Domain.Dashboard.Enums;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao
{
    internal sealed class FiltroPropostaAguardandoMinhaConferenciaDoDossieFisico : FiltroPropostasAguardandoRecebimentoDoDossieFisico
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasAguardandoMinhaConferenciaDoDossieFisico;
    }
}

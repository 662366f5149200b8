/*
 * Contratação counterpart of the expired-deadline filter. Statuses restricts the shared predicate
 * to AguardandoAjustesDaContratacao, Prioridade flags the result as priority and Texto extends the
 * base label.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaAguardandoAjustesDaContratacaoComPrazoFinalizado : FiltroPropostaAguardandoAjustesComPrazoFinalizado
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaAguardandoAjustesDaContratacao;
        }

        protected override StatusDaProposta[] Statuses()
        {
            // The base predicate turns this one-element array into a membership test on Status.
            return new[] { StatusDaProposta.AguardandoAjustesDaContratacao };
        }

        public override bool Prioridade()
        {
            return true;
        }

        public override string Texto()
        {
            return base.Texto() + " com prazo finalizado";
        }
    }
}

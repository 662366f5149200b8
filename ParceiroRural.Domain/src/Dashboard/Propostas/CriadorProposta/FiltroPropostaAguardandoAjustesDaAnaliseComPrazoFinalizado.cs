/*
 * Narrows the shared expired-deadline predicate to the AguardandoAjustesDaAnalise status, flags
 * the result as priority and adds a suffix to the base label.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaAguardandoAjustesDaAnaliseComPrazoFinalizado : FiltroPropostaAguardandoAjustesComPrazoFinalizado
    {
        public override FiltroDePesquisa Filtro()
        {
            // This is the same search entry as FiltroPropostaAguardandoAjustesDaAnalise, so both
            // variants report one FiltroDePesquisa value.
            return FiltroDePesquisa.PropostaAguardandoAjustesDaAnalise;
        }

        protected override StatusDaProposta[] Statuses()
        {
            return new[] { StatusDaProposta.AguardandoAjustesDaAnalise };
        }

        public override bool Prioridade()
        {
            return true;
        }

        public override string Texto()
        {
            // Appends the suffix to whatever label the base Texto produces.
            return base.Texto() + " com prazo finalizado";
        }
    }
}

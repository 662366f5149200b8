/*
 * Decorator that marks the wrapped proposal filter as a priority, whatever the inner filter says.
 * All other members pass through unchanged.
 */
namespace ParceiroRural.Domain.Dashboard.Propostas
{
    internal sealed class FiltroDePropostaPrioridadeDecorator : FiltroDePropostaDecorator
    {
        public FiltroDePropostaPrioridadeDecorator(FiltroDeProposta filtroDeProposta) : base(filtroDeProposta)
        {
        }

        public override bool Prioridade()
        {
            return true;
        }
    }
}

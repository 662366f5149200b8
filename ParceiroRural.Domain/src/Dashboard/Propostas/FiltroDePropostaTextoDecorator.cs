/*
 * Decorator that replaces the wrapped proposal filter's label with the fixed text given to its
 * constructor. The predicate, tab, group and other members are left unchanged.
 */
namespace ParceiroRural.Domain.Dashboard.Propostas
{
    internal sealed class FiltroDePropostaTextoDecorator : FiltroDePropostaDecorator
    {
        private readonly string _texto;

        public FiltroDePropostaTextoDecorator(FiltroDeProposta filtroDeProposta, string texto) : base(filtroDeProposta)
        {
            _texto = texto;
        }

        public override string Texto()
        {
            return _texto;
        }
    }
}

/*
 * Decorator that overrides only Grupo and returns the group name fixed at construction. It is
 * created by the Grupo helper in FiltroDePropostaHelper.
 */
namespace ParceiroRural.Domain.Dashboard.Propostas
{
    internal sealed class FiltroDePropostaGrupoDecorator : FiltroDePropostaDecorator
    {
        private readonly string _grupo;

        public FiltroDePropostaGrupoDecorator(FiltroDeProposta filtroDeProposta, string grupo) : base(filtroDeProposta)
        {
            _grupo = grupo;
        }

        public override string Grupo()
        {
            return _grupo;
        }
    }
}

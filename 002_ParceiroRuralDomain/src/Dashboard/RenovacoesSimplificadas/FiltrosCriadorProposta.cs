using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Dashboard.RenovacoesSimplificadas
{
    /// <summary>
    /// Renewal filters for the user who creates proposals. The user is kept for building
    /// user-scoped conditions.
    /// </summary>
    internal sealed class FiltrosCriadorProposta
    {
        private readonly Usuario _usuario;

        public FiltrosCriadorProposta(Usuario usuario)
        {
            _usuario = usuario;
        }
    }        
}

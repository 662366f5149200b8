/*
 * Builds the simplified-renewal filters for a user who creates proposals.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Dashboard.RenovacoesSimplificadas
{
    internal sealed class FiltrosCriadorProposta
    {
        private readonly Usuario _usuario;

        public FiltrosCriadorProposta(Usuario usuario)
        {
            _usuario = usuario;
        }

        /// <summary>
        /// Pending app pre-proposals of the creator's units; other users get none.
        /// </summary>
        public IEnumerable<FiltroDeRenovacaoSimplificada> Filtros()
        {
            if (!_usuario.EhCriador())
                return new List<FiltroDeRenovacaoSimplificada>();

            // Grupo sits inside Unidades, and the outer unit decorator forwards Grupo() inward, so
            // the filter keeps the group and gains the unit restriction.
            return new List<FiltroDeRenovacaoSimplificada>
            {
                new FiltroRenovacoesAguardandoFinalizacao().Grupo("Renovação simplificada").Unidades(_usuario.IdsDasUnidades())
            };
        }
    }        
}

/*
 * Flattens a PendenciaAnexo into an anonymous object holding its ids, status, dates, reason and
 * deadline, read from the entity when the method is called.
 */
using ParceiroRural.Domain.PendenciasDeAnexo;

namespace ParceiroRural.Domain.Helpers
{
    public static class PendenciaAnexoHelper
    {
        public static object ToViewModel(this PendenciaAnexo pendenciaAnexo)
        {
            // The return type is object, so callers can reach these properties only by reflection
            // or serialization. A null argument throws NullReferenceException at the first
            // property read.
            return new
            {
                Id = pendenciaAnexo.Id,
                IdProposta = pendenciaAnexo.IdProposta,
                IdAnexo = pendenciaAnexo.IdAnexo,
                IdColaboradorMarcouComoPendencia = pendenciaAnexo.IdColaboradorMarcouComoPendencia,
                IdUsuarioAnexou = pendenciaAnexo.IdUsuarioAnexou,
                IdTipoPendencia = pendenciaAnexo.IdTipoPendencia,
                Status = pendenciaAnexo.Status,
                DataMarcadoComoPendencia = pendenciaAnexo.DataMarcadoComoPendencia,
                DataAnexado = pendenciaAnexo.DataAnexado,
                DataFinalizado = pendenciaAnexo.DataFinalizado,
                Motivo = pendenciaAnexo.Motivo,
                Prazo = pendenciaAnexo.Prazo
            };
        }
    }
}

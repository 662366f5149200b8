/*
 * The static Converter maps a MotivoAnexo into this view model, copying its id, description,
 * Modelo and StatusDoAnexo value field by field.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class MotivoAnexoViewModel
    {
        public int Id { get; set; }

        public string Descricao { get; set; }

        public string Modelo { get; set; }

        public StatusDoAnexo Status { get; set; }

        public static MotivoAnexoViewModel Converter(MotivoAnexo motivo)
        {
            // Null in, null out, so an optional reference converts without a guard at the call
            // site.
            if (motivo == null)
                return null;

            return new MotivoAnexoViewModel
            {
                Id = motivo.Id,
                Descricao = motivo.Descricao,
                Modelo = motivo.Modelo,
                Status = motivo.Status
            };
        }
    }
}

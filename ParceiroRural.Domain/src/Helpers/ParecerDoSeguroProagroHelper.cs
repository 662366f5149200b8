/*
 * Converts an opinion on a Proago insurance claim into an anonymous view object and converts a
 * submitted view model back into an entity.
 */
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.ViewModels;

namespace ParceiroRural.Domain.Helpers
{
    public static class ParecerDoSeguroProagroHelper
    {
        /// <summary>
        /// Usuario must be loaded for the name. Data is sent both as a raw value and as text in the
        /// "g" format, which is a short date and time in the current culture.
        /// </summary>
        public static object ToViewModel(this ParecerDoSeguroProagro parecerDoSeguroProagro)
        {
            return new
            {
                Id = parecerDoSeguroProagro.Id,
                IdSeguroProagro = parecerDoSeguroProagro.IdSeguroProagro,
                IdUsuario = parecerDoSeguroProagro.IdUsuario,
                NomeUsuario = parecerDoSeguroProagro.Usuario.Nome,
                Data = parecerDoSeguroProagro.Data,
                DataHoraDoParecer = parecerDoSeguroProagro.Data.ToString("g"),
                Status = parecerDoSeguroProagro.Status,
                Texto = parecerDoSeguroProagro.Texto,
            };
        }

        /// <summary>
        /// Only scalar fields are copied, so the Usuario navigation of the new entity stays unset.
        /// </summary>
        public static ParecerDoSeguroProagro ToModel(this ParecerDoSeguroProagroViewModel viewModel)
        {
            return new ParecerDoSeguroProagro
            {
                Id = viewModel.Id,
                IdSeguroProagro = viewModel.IdSeguroProagro,
                IdUsuario = viewModel.IdUsuario,
                Data = viewModel.Data,
                Status = viewModel.Status,
                Texto = viewModel.Texto,
            };
        }
    }
}

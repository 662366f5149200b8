/*
 * Converts a triggered Proago insurance claim into an anonymous view object, with its opinions
 * optionally attached, and builds an entity from a submitted view model.
 */
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class SeguroProagroAcionadoHelper
    {
        /// <summary>
        /// When no single opinion or list is passed, Parecer and Pareceres come out null. The list
        /// is projected lazily through the opinion ToViewModel, so each Usuario must be loaded.
        /// </summary>
        public static object ToViewModel(
            this SeguroProagroAcionado seguroProagroAcionado,
            List<ParecerDoSeguroProagro> pareceres = null,
            ParecerDoSeguroProagro parecer = null)
        {
            return new
            {
                IdSeguroProagro = seguroProagroAcionado.IdSeguroProagro,
                IdEmpresaDePericia = seguroProagroAcionado.IdEmpresaDePericia,
                IdColaborador = seguroProagroAcionado.IdColaborador,
                Data = seguroProagroAcionado.Data,
                Parecer = parecer?.Texto,
                Pareceres = pareceres?.Select(q => q.ToViewModel()),
            };
        }

        /// <summary>
        /// Only the insurance and inspection-company ids are copied, so IdColaborador and Data stay
        /// at their defaults.
        /// </summary>
        public static SeguroProagroAcionado ToModel(this SeguroProagroAcionadoViewModel viewModel)
        {
            return new SeguroProagroAcionado
            {
                IdSeguroProagro = viewModel.IdSeguroProagro,
                IdEmpresaDePericia = viewModel.IdEmpresaDePericia,
            };
        }
    }
}

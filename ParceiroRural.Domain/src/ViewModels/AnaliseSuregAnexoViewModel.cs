/*
 * Converts an analysed-attachment entity into a view model, and can also convert its reason links
 * through AnaliseSuregAnexoMotivoAnexoViewModel.Converter.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using System.Linq;

namespace ParceiroRural.Domain.ViewModels
{
    public class AnaliseSuregAnexoViewModel
    {
        public int Id { get; set; }

        public int IdAnaliseSureg { get; set; }

        public int IdAnexo { get; set; }

        public StatusDoAnexo Status { get; set; }

        public string Motivo { get; set; }

        /// <summary>
        /// Converter never sets this description or Anexo, so a caller that needs them must assign
        /// them after converting.
        /// </summary>
        public string DescricaoDoAnexoNecessario { get; set; }

        public AnexoViewModel Anexo { get; set; }

        public AnaliseSuregAnexoMotivoAnexoViewModel[] AnalisesSuregAnexoMotivoAnexo { get; set; }

        /// <summary>
        /// A null entity returns null. Status and Motivo are copied as they are, and incluirMotivos
        /// defaults to false.
        /// </summary>
        public static AnaliseSuregAnexoViewModel Converter(AnaliseSuregAnexo analise, bool incluirMotivos = false)
        {
            if (analise == null)
            {
                return null;
            }

            var viewModel = new AnaliseSuregAnexoViewModel
            {
                Id = analise.Id,
                IdAnaliseSureg = analise.IdAnaliseSureg,
                IdAnexo = analise.IdAnexo,
                Status = analise.Status,
                Motivo = analise.Motivo
            };

            // Without incluirMotivos the reason collection is never read, and
            // AnalisesSuregAnexoMotivoAnexo stays null rather than empty.
            if(incluirMotivos)
            {
                // Each link goes through the null-safe converter, so a null link becomes a null
                // element in the array.
                viewModel.AnalisesSuregAnexoMotivoAnexo = analise.AnalisesSuregAnexoMotivoAnexo
                    .Select(AnaliseSuregAnexoMotivoAnexoViewModel.Converter)
                    .ToArray();
            }

            return viewModel;
        }
    }
}

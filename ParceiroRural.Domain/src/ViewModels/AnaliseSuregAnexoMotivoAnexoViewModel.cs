/*
 * Flat view of one link between an analysed attachment and an attachment reason, built from the
 * domain entity.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public class AnaliseSuregAnexoMotivoAnexoViewModel
    {
        public int Id { get; set; }

        public int IdAnaliseSuregAnexo { get; set; }

        public int IdMotivoAnexo { get; set; }

        /// <summary>
        /// Copies the three ids one to one, and a null entity gives null, so it can be passed
        /// straight to Select.
        /// </summary>
        public static AnaliseSuregAnexoMotivoAnexoViewModel Converter(ParceiroRural.Domain.AnalisesSureg.AnaliseSuregAnexoMotivoAnexo analise)
        {
            if (analise == null)
            {
                return null;
            }

            return new AnaliseSuregAnexoMotivoAnexoViewModel
            {
                Id = analise.Id,
                IdAnaliseSuregAnexo = analise.IdAnaliseSuregAnexo,
                IdMotivoAnexo = analise.IdMotivoAnexo
            };
        }
    }
}

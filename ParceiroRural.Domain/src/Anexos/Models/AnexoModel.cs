/*
 * Plain carrier for a description, file name and required-attachment id.
 */
namespace ParceiroRural.Domain.Anexos.Models
{
    public sealed class AnexoModel
    {
        public string Descricao { get; set; }
        public string NomeArquivo { get; set; }
        public int IdAnexoNecessario { get; set; }
    }
}

/*
 * Plain answer data holding field and attachment ids with a description, and no conversion logic.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public class RespostaDoCriadorViewModel
    {
        public int Id { get; set; }
        public int IdCampo { get; set; }
        public int IdAnexo { get; set; }
        public string Descricao { get; set; }
    }
}

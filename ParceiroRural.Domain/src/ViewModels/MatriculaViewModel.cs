/*
 * Describes a land registration with its number, total area, registry office id and optional city
 * id, plus nested city and office view models.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class MatriculaViewModel
    {
        public int Id { get; set; }

        public string Numero { get; set; }

        public int IdOficio { get; set; }

        /// <summary>
        /// IdCidade is nullable while IdOficio is not, so a registration may have no city id.
        /// </summary>
        public int? IdCidade { get; set; }

        public decimal AreaTotal { get; set; }

        public CidadeViewModel Cidade { get; set; } 

        public OficioViewModel Oficio { get; set; }
    }
}

/*
 * An office record with a description, a Comarca number and a nested city. CidadeViewModel,
 * declared alongside it, holds the city's id, name and Uf.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class OficioViewModel
    {
        public int Id { get; set; }
        public string Descricao { get; set; }

        public int Comarca { get; set; }

        public CidadeViewModel Cidade { get; set; }
    }

    public sealed class CidadeViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Uf { get; set; }
    }
}

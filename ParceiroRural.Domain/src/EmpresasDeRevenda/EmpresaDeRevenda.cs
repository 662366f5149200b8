/*
 * Plain entity for a resale company, carrying only an id and a name.
 */
namespace ParceiroRural.Domain.EmpresasDeRevenda
{
    public sealed class EmpresaDeRevenda
    {
        public int Id { get; set; }

        public string Nome { get; set; }
    }
}

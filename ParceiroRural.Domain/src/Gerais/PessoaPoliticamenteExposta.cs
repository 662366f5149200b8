/*
 * Stores only a document number under its Id, with no relations.
 */
namespace ParceiroRural.Domain.Gerais
{
    public sealed class PessoaPoliticamenteExposta
    {
        public int Id { get; set; }
        public string Documento { get; set; }
    }
}

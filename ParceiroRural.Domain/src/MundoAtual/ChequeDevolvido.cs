/*
 * Holds a Quantidade count of returned cheques against a ContaCorrente string.
 */
namespace ParceiroRural.Domain.MundoAtual
{
    public sealed class ChequeDevolvido
    {
        public int Id { get; set; }
        public string ContaCorrente { get; set; }
        public int Quantidade { get; set; }
    }
}

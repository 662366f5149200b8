/*
 * Builds a term document synchronously from its id and returns it as bytes.
 */
namespace ParceiroRural.Domain.TermosDeQuitacao
{
    public interface IGeradorDeTermoDeQuitacaoEmPdf
    {
        byte[] Gerar(int id);
    }
}

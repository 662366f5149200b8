/*
 * Answers, for a document string, whether it used Melririo inputs.
 */
namespace ParceiroRural.Domain.Associados
{
    public interface IGerenciadorDeAssociados
    {
        bool VerificarSeUtilizouInsumosMelririo(string documento);
    }
}

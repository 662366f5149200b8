/*
 * Saves a shop pre-proposal, attributed to the given user id.
 */
namespace ParceiroRural.Domain.Lojistas
{
    public interface ISalvadorDePrePropostaDoLojista
    {
        void Salvar(PrePropostaDoLojista prePropostaDoLojista, int idUsuario);
    }
}

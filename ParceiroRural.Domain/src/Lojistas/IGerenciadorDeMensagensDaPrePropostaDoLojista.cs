/*
 * Handles messages for a shop pre-proposal. Each method takes a different kind of id, either a
 * pre-proposal or a proposal, so callers must pass the right one.
 */
namespace ParceiroRural.Domain.Lojistas
{
    public interface IGerenciadorDeMensagensDaPrePropostaDoLojista
    {
        void EnviarComProposta(int id);
        void Enviar(int idPrePropostaDoLojista);
        void Baixar(int idProposta);
    }
}

/*
 * Takes a proposal id and the acting user's id to forward the proposal.
 */
namespace ParceiroRural.Domain.AnalisesCelulaFormalizacao
{
    public interface IEncaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao
    {
        void Encaminhar(int idProposta, int idUsuario);
    }
}

/*
 * Message operations for a Revenda: Enviar takes idRevenda, Baixar takes idProposta, and
 * EnviarComProposta takes an unnamed id.
 */
namespace ParceiroRural.Domain.Revendas
{
    public interface IGerenciadorDeMensagensDaRevenda
    {
        void EnviarComProposta(int id);
        void Enviar(int idRevenda);
        void Baixar(int idProposta);
    }
}

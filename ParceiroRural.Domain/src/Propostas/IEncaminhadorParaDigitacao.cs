/*
 * Contract that forwards a proposal to Digitacao, with a bool result and an out error.
 */
namespace ParceiroRural.Domain.Propostas
{
    public interface IEncaminhadorParaDigitacao
    {
        bool Encaminhar(int idProposta, int idUsuario, out string erro);
    }
}

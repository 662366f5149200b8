/*
 * Contract that forwards a proposal to technical analysis, with a bool result and an out error.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IEncaminhadorParaAnaliseTecnica
{
    bool Encaminhar(int idProposta, int idUsuario, out string erro);
}

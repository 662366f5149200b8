/*
 * Contract that forwards a proposal to coordinator analysis, with a bool result and an out error.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IEncaminhadorParaAnaliseCoordenador
{
    bool Encaminhar(int idProposta, int idUsuario, out string erro);
}

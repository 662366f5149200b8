/*
 * Contract that saves one PreFormalisticaBndes record for a user id.
 */
namespace ParceiroRural.Domain.PreFormalisticasBndes;

public interface ISalvadorDePreFormalisticaBndes
{
    void Salvar(PreFormalisticaBndes preFormalisticaBndes, int idUsuario);
}

/*
 * Builds a GrupoEconomicoViewModel from an account number, with the proposal id optional and null
 * by default.
 */
namespace ParceiroRural.Domain.GruposEconomicos
{
    public interface IApresentadorDeGrupoEconomico
    {
        GrupoEconomicoViewModel Apresentar(string contaCorrente, int? idProposta = null);
    }
}

/*
 * Saves a TermoDeQuitacao entity directly, with no user id and no return value.
 */
namespace ParceiroRural.Domain.TermosDeQuitacao
{
    public interface ISalvadorDeTermoDeQuitacao
    {
        void Salvar(TermoDeQuitacao termoDeQuitacao);
    }
}

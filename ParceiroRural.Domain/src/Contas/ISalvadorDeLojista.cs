/*
 * Contract saving a Lojista object in a single call.
 */
using ParceiroRural.Domain.Lojistas;
namespace ParceiroRural.Domain.Contas
{
    public interface ISalvadorDeLojista
    {
        void Salvar(Lojista lojista);
    }
}

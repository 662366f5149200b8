/*
 * Contract for saving an array of Permissao entries in a single call.
 */
namespace ParceiroRural.Domain.Permissoes
{
    public interface ISalvadorDePermissoes
    {
        void Salvar(Permissao[] permissoes);
    }
}

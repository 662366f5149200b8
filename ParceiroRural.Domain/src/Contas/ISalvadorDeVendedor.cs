/*
 * Contract saving a Vendedor object in a single call.
 */
namespace ParceiroRural.Domain.Contas
{
    public interface ISalvadorDeVendedor
    {
        void Salvar(Vendedor vendedor);
    }
}

/*
 * Saves one grouping of required attachments.
 */
namespace ParceiroRural.Domain.AnexosNecessarios
{
    public interface ISalvadorDeAgrupamentoDeAnexoNecessario
    {
        void Salvar(AgrupamentoDeAnexoNecessario agrupamentoDeAnexoNecessario);
    }
}

/*
 * Saves a SistemaDeProducao; unlike several other savers here, it takes no user id.
 */
namespace ParceiroRural.Domain.SistemasDeProducao
{
    public interface ISalvadorDeSistemaDeProducao
    {
        void Salvar(SistemaDeProducao sistemaDeProducao);
    }
}

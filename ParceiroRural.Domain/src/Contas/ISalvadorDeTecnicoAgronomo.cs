/*
 * Contract saving a TecnicoAgronomo object in a single call.
 */
namespace ParceiroRural.Domain.Contas
{
    public interface ISalvadorDeTecnicoAgronomo
    {
        void Salvar(TecnicoAgronomo tecnicoAgronomo);
    }
}

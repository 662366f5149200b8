/*
 * Takes an id and returns that item to Sureg.
 */
namespace ParceiroRural.Domain.AnalisesCoordenador
{
    public interface IDevolucaoParaSureg
    {
        void Devolver(int id);
    }
}

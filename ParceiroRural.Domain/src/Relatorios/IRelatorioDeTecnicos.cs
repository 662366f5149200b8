/*
 * Produces the technicians report as a byte array and takes no parameters.
 */
namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDeTecnicos
    {
        byte[] Gerar();
    }
}

/*
 * Contract producing a report as a byte array for a proposal id.
 */
namespace ParceiroRural.Domain.CedulasDeProdutorRural
{
    public interface IGeradorDeRelatorioDaCedulaDoProdutorRural
    {
        byte[] Gerar(int idProposta);
    }
}

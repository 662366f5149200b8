/*
 * Produces the pending reasons report as bytes, with all filters passed in one
 * FiltroRelatorioDeMotivosDePendencia.
 */
namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDeMotivosDePendencia
    {
        byte[] Gerar(FiltroRelatorioDeMotivosDePendencia filtro);
    }
}

/*
 * Asynchronously generates history for a SeguroProagro, taking a TabelaDoSeguroProagro value
 * alongside it.
 */
using ParceiroRural.Domain.SegurosProagro.Enums;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.SegurosProagro
{
    public interface IGeradorDeHistoricoDoSeguroProagro
    {
        Task GerarAsync(SeguroProagro seguroProagro, TabelaDoSeguroProagro tabela);
    }
}

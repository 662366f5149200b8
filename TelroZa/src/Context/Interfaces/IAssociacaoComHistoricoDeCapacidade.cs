/*
 * Contract for an entity that exposes its payment-capacity records, their history records and a
 * version number.
 */
using System.Data.Linq;

namespace TelroZa.Context.Interfaces
{
    public interface IAssociacaoComHistoricoDeCapacidade
    {
        EntitySet<CapacidadeDePagamento> CapacidadeDePagamentos { get; }
        EntitySet<HistoricoCapacidadeDePagamento> HistoricoCapacidadeDePagamentos { get; }
        int Versao { get; }
    }
}

/*
 * Plain settable criteria: an optional date range, an optional service unit id, and enum values
 * choosing which date to filter on, the search type, a BNDES flag and an area.
 */
using System;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Relatorios.Enums;

namespace ParceiroRural.Domain.Relatorios
{
    public sealed class FiltroRelatorioDeMotivosDePendencia
    {
        public DateTime? DataInicial { get; set; }
        public DateTime? DataFinal { get; set; }
        public int? IdUnidadeAtendimento { get; set; }
        public TipoDeFiltroDeData FiltroDeData { get; set; }
        public TipoDePesquisa Pesquisa { get; set; }
        public TipoDeFiltroNullBoolean FiltroBndes { get; set; }
        public Area Area { get; set; }
    }
}

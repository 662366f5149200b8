/*
 * Lookup entity for a kind of credit instrument; the PDF prints its Descricao, and its
 * AnalisesSureg and DividasLiquidadas sets start empty.
 */
using ParceiroRural.Domain.AnalisesSureg;
using System.Collections.Generic;

namespace ParceiroRural.Domain.TermosDeQuitacao
{
    public sealed class TipoDeInstrumentoDeCredito
    {
        public int Id { get; set; }

        public string Descricao { get; set; }

        public ICollection<AnaliseSureg> AnalisesSureg { get; set; } = new HashSet<AnaliseSureg>();

        public ICollection<DividaLiquidada> DividasLiquidadas { get; set; } = new HashSet<DividaLiquidada>();
    }
}

/*
 * Describes one debt paid off under a release term. It holds the title number, the date the debt
 * was entered into, the due date, the original value, and links to the credit instrument type and
 * to the term.
 */
using System;

namespace ParceiroRural.Domain.TermosDeQuitacao
{
    public class DividaLiquidada
    {
        public int                           Id                            { get; set; }
        /// <summary>
        /// This holds the foreign key of the TipoDeInstrumentoDeCredito navigation property below.
        /// </summary>
        public int                           IdTipoDeInstrumentoDeCredito  { get; set; }
        public string                        NumeroDoTitulo                { get; set; }
        public DateTime                      DataDaCelebracao              { get; set; }
        public DateTime                      DataDeVencimento              { get; set; }
        public decimal                       ValorOriginal                 { get; set; }
        public virtual TipoDeInstrumentoDeCredito TipoDeInstrumentoDeCredito { get; set; }
        public virtual TermoDeQuitacao       TermoDeQuitacao               { get; set; }
    }
}

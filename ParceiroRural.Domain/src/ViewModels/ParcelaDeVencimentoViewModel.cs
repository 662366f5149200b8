/*
 * An installment view model built from a ParcelaDeVencimento by the static Converter. It copies
 * the id, analysis id, due date, amount and Imediata flag one-to-one.
 */
using ParceiroRural.Domain.AnalisesSureg;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public class ParcelaDeVencimentoViewModel
    {
        public int Id { get; set; }
        public int IdAnaliseSureg { get; set; }
        /// <summary>
        /// Nullable, so an installment may have no due date; Converter passes the value through
        /// unchanged.
        /// </summary>
        public DateTime? Vencimento { get; set; }
        public decimal Valor { get; set; }
        public bool Imediata { get; set; }

        public static ParcelaDeVencimentoViewModel Converter(ParcelaDeVencimento parcela)
        {
            // A null parcela yields null, so callers can map optional entries without checks.
            if (parcela == null)
                return null;

            return new ParcelaDeVencimentoViewModel
            {
                Id = parcela.Id,
                IdAnaliseSureg = parcela.IdAnaliseSureg,
                Vencimento = parcela.Vencimento,
                Valor = parcela.Valor,
                Imediata = parcela.Imediata
            };
        }
    }
}

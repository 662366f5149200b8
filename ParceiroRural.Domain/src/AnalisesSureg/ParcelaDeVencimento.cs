/*
 * Installment of a Sureg analysis, linked through IdAnaliseSureg, with an optional due date, an
 * amount and an Imediata flag.
 */
using System;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public class ParcelaDeVencimento
    {
        public int Id { get; set; }
        public int IdAnaliseSureg { get; set; }
        public DateTime? Vencimento { get; set; }
        public decimal Valor { get; set; }
        public bool Imediata { get; set; }

        #region Navegação

        public virtual AnaliseSureg AnaliseSureg { get; set; }

        #endregion
    }
}

/*
 * Entity for one described monetary entry of a payment-capacity record, with a flag and a link
 * back to its owning record.
 */
namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    public class Movimentacao
    {
        #region Properties

        public int Id { get; set; }
        public int IdCapacidadeDePagamento { get; set; }

        public string Descricao { get; set; }
        public decimal Valor { get; set; }
        public bool Receita { get; set; }

        public virtual CapacidadeDePagamento CapacidadeDePagamento { get; set; }

        #endregion
    }
}

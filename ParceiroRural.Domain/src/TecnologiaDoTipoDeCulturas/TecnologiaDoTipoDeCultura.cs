/*
 * Entity giving a Tecnologia and a decimal ValorBase for one TipoDeCultura, which is reached
 * through the IdTipoCultura foreign key.
 */
using ParceiroRural.Domain.TiposDeCultura;
using System.ComponentModel.DataAnnotations.Schema;

namespace ParceiroRural.Domain.TecnologiaDoTipoDeCulturas
{
    public class TecnologiaDoTipoDeCultura
    {
        public int Id { get; set; }

        public int IdTipoCultura { get; set; }

        public Tecnologia Tecnologia { get; set; }

        public decimal ValorBase { get; set; }

        [ForeignKey("IdTipoCultura")]
        public virtual TipoDeCultura TipoDeCultura { get; set; }
    }
}

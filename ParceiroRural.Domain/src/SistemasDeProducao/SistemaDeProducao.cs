/*
 * Describes a production system by type, numeric code and name. It also has virtual collections of
 * Sureg analyses and culture types. SalvadorDeSistemaDeProducao saves the culture-type links apart
 * from the system itself.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.SistemasDeProducao.Enums;
using ParceiroRural.Domain.TiposDeCultura;

namespace ParceiroRural.Domain.SistemasDeProducao
{
	public class SistemaDeProducao
	{
		public int Id { get; set; }
		public TipoDeSistemaDeProducao Tipo { get; set; }
		public int Codigo { get; set; }
		public string Nome { get; set; }
		public virtual ICollection<AnaliseSureg> AnalisesSureg { get; set; } = new HashSet<AnaliseSureg>();
		public virtual ICollection<TipoDeCultura> TiposDeCultura { get; set; } = new HashSet<TipoDeCultura>();
	}
}

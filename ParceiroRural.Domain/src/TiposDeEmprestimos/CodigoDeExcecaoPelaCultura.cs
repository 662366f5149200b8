/*
 * Links a loan type and a culture type to an exception code string. It holds both foreign-key Ids
 * and their navigation properties.
 */
using ParceiroRural.Domain.TiposDeCultura;

namespace ParceiroRural.Domain.TiposDeEmprestimos
{
	public class CodigoDeExcecaoPelaCultura
	{
		public int Id { get; set; }
		public int  IdTipoDeEmprestimo { get; set; }
		public int  IdTipoDeCultura { get; set; }
		public string Codigo { get; set; }
		public virtual TipoDeEmprestimo TipoDeEmprestimo { get; set; }
		public virtual TipoDeCultura TipoDeCultura { get; set; }
	}
}

using System;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.PreFormalisticasBndes
{
	/// <summary>
	/// Finding of the first GOP analysis of a BNDES pre-formal review; the attachment that
	/// answers it is optional.
	/// </summary>
	public class ApontamentoDaPrimeiraAnaliseNaGopBndes
	{
		public int Id { get; set; }
		public int IdPreFormalisticaBndes { get; set; }
		public int IdUsuarioQueApontou { get; set; }
		public int? IdAnexo { get; set; }
		public int? IdUsuarioQueAnexou { get; set; }
		public string Parecer { get; set; }
		public DateTime Data { get; set; }

		public virtual PreFormalisticaBndes PreFormalisticaBndes { get; set; }
		public virtual Usuario UsuarioQueApontou { get; set; }
		public virtual Anexo Anexo { get; set; }
		public virtual Usuario UsuarioQueAnexou { get; set; }
	}
}

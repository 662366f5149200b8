using System;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.PreFormalisticasBndes.Enums;

namespace ParceiroRural.Domain.PreFormalisticasBndes
{
	/// <summary>
	/// Attachment sent at one stage (Etapa) of the BNDES pre-formal review, with its opinion.
	/// </summary>
	public class AnexoPreFormalisticaBndes
	{
		public int Id { get; set; }
		public int IdPreFormalisticaBndes { get; set; }
		public int IdUsuario { get; set; }
		public int IdAnexo { get; set; }
		public DateTime Data { get; set; }
		public EtapaPreFormalistaBndes Etapa { get; set; }
		public string Parecer { get; set; }

		public virtual PreFormalisticaBndes PreFormalisticaBndes { get; set; }
		public virtual Usuario Usuario { get; set; }
		public virtual Anexo Anexo { get; set; }
	}
}

/*
 * Document attached to a PreFormalisticaBndes, recording who attached it and, once analysed, who
 * analysed it, when, with what Parecer and Status.
 */
using System;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.PreFormalisticasBndes.Enums;

namespace ParceiroRural.Domain.PreFormalisticasBndes
{
	public class DocumentoDaFormalizacaoAnexo : IAnexoDoAssociado
	{
		public int Id { get; set; }
		public int IdPreFormalisticaBndes { get; set; }
		public int IdUsuarioQueAnexou { get; set; }
		public int IdAnexo { get; set; }
		/// <summary>
		/// IdUsuarioQueAnalisou and DataDaAnalise are nullable and start null on new instances.
		/// </summary>
		public int? IdUsuarioQueAnalisou { get; set; }
		public string Parecer { get; set; }
		public DateTime? DataDaAnalise { get; set; }
		/// <summary>
		/// New documents start as NaoAnalisado.
		/// </summary>
		public StatusDoDocumentoDaFormalizacaoAnexo Status { get; set; } = StatusDoDocumentoDaFormalizacaoAnexo.NaoAnalisado;
		public bool Historico { get; set; }
		public virtual PreFormalisticaBndes PreFormalisticaBndes { get; set; }
		public virtual Usuario UsuarioQueAnexou { get; set; }
		public virtual Usuario UsuarioQueAnalisou { get; set; }
		public virtual Anexo Anexo { get; set; }
	}
}

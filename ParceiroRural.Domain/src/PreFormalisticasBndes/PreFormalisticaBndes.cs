/*
 * Entity holding a proposta's BNDES pre-formalisation: value and flags, the submitting user and
 * timestamp, and its first- and second-analysis apontamentos, formalisation documents and
 * attachments.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.PreFormalisticasBndes
{
	public class PreFormalisticaBndes
	{
		public int IdProposta { get; set; }
		public int IdUsuario { get; set; }
		/// <summary>
		/// Data and IdUsuario are overwritten by SalvadorDePreFormalisticaBndes when it saves.
		/// </summary>
		public DateTime Data { get; set; }
		public decimal Valor { get; set; }
		public bool Finame { get; set; }
		public bool TemRecurso { get; set; }
		public virtual Proposta Proposta { get; set; }
		public virtual Usuario Usuario { get; set; }
		/// <summary>
		/// Collections start empty so they are never null on new instances; virtual lets Entity
		/// Framework load them lazily.
		/// </summary>
		public virtual ICollection<ApontamentoDaPrimeiraAnaliseNaGopBndes> ApontamentosDaPrimeiraAnaliseNaGopBndes { get; set; } = new HashSet<ApontamentoDaPrimeiraAnaliseNaGopBndes>();
		public virtual ICollection<ApontamentoDaSegundaAnaliseNaGopBndes> ApontamentosDaSegundaAnaliseNaGopBndes { get; set; } = new HashSet<ApontamentoDaSegundaAnaliseNaGopBndes>();
		public virtual ICollection<DocumentoDaFormalizacaoAnexo> DocumentosDaFormalizacao { get; set; } = new HashSet<DocumentoDaFormalizacaoAnexo>();
		public virtual ICollection<AnexoPreFormalisticaBndes> AnexosPreFormalisticaBndes { get; set; } = new HashSet<AnexoPreFormalisticaBndes>();
	}
}

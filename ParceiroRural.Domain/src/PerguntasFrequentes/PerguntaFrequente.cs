/*
 * Question-and-answer entity whose Acessos rows list the user types it is tied to.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.PerguntasFrequentes
{
	public class PerguntaFrequente
	{
		public int Id { get; set; }
		public string Pergunta { get; set; }
		public string Resposta { get; set; }

		/// <summary>
		/// Starts as an empty set, so it is never null on a new instance.
		/// </summary>
		public virtual ICollection<AcessoAPerguntaFrequente> Acessos { get; set; } = new HashSet<AcessoAPerguntaFrequente>();
	}
}

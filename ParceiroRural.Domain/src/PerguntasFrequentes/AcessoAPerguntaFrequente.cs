/*
 * Entity that links one PerguntaFrequente to one TipoDeUsuario through IdPerguntaFrequente and its
 * navigation property.
 */
using ParceiroRural.Domain.Contas.Enums;

namespace ParceiroRural.Domain.PerguntasFrequentes
{
	public sealed class AcessoAPerguntaFrequente
	{
		public int Id { get; set; }
		public int IdPerguntaFrequente { get; set; }
		public TipoDeUsuario TipoUsuario { get; set; }
		public PerguntaFrequente PerguntaFrequente { get; set; }
	}
}

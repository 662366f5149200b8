/*
 * Grants one Menu to one TipoDeUsuario; SalvadorDePermissoes adds and removes these rows.
 */
using ParceiroRural.Domain.Contas.Enums;

namespace ParceiroRural.Domain.Permissoes
{
	public class Permissao
	{
		public int Id { get; set; }
		public int IdMenu { get; set; }
		public TipoDeUsuario TipoUsuario { get; set; }
		public virtual Menu Menu { get; set; }
	}
}

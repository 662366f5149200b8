/*
 * Menu entry entity naming a Controller, Action and optional QueryString, with display order, a
 * visibility flag and the Permissao rows that grant it to user types.
 */
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Permissoes
{
	public sealed class Menu
	{
		public int Id { get; set; }
		public int? IdMenuSuperior { get; set; }
		public string Descricao { get; set; }
		public string Controller { get; set; }
		public string Action { get; set; }
		/// <summary>
		/// Defaults to true on new instances.
		/// </summary>
		public bool AtualizarParaKitImpresso { get; set; } = true;
		public bool Invisivel { get; set; }
		public int Ordem { get; set; }
		public string QueryString { get; set; }
		public ICollection<Permissao> Permissoes { get; set; } = new HashSet<Permissao>();
	}
}

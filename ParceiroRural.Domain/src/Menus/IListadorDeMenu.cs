/*
 * Contract for listing the Menu entries of a user id.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Permissoes;

namespace ParceiroRural.Domain.Menus;

public interface IListadorDeMenu
{
	List<Menu> ListarPorUsuario(int idUsuario);
}

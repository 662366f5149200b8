/*
 * Works out which menus a user may see. It loads the user with collaborator profiles and
 * technician data, then tests the user kinds in a fixed order: collaborator, technician, seller,
 * shopkeeper. A user matching several kinds gets the first matching branch. Administrator
 * collaborators get every visible menu sorted by description. Every other branch turns the user
 * into a set of permission types, and ListarPorTipoUsuario returns the visible menus linked to
 * those types, unordered. A user matching no kind gets an empty list, and an unknown id throws.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Permissoes;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Menus
{
    public class ListadorDeMenu : IListadorDeMenu
    {
        private readonly IParceiroRuralContext _context;

        public ListadorDeMenu(IParceiroRuralContext context)
        {
            _context = context;
        }

        public List<Menu> ListarPorUsuario(int idUsuario)
        {
            var usuario = _context.Usuarios
                .Include(q => q.Colaborador.Perfis)
                .Include(q => q.TecnicoAgronomo)
                .FirstOrDefault(q => q.Id == idUsuario);

            if (usuario == null)
            {
                throw new Exception("Usuário não existe");
            }

            if (UsuarioHelper.EhColaborador(usuario))
            {
                if (usuario.Colaborador.Administrador)
                {
                    return _context.Menus
                        .OrderBy(m => m.Descricao)
                        .ToList()
                        .Where(q => !q.Invisivel)
                        .ToList();
                }

                // A collaborator with no profiles yields an empty array, so no permission matches
                // and the returned list is empty.
                var cargos = usuario.Colaborador.Perfis.Select(c => (int) c.TipoUsuario).ToArray();
                return ListarPorTipoUsuario(cargos);
            }

            if (UsuarioHelper.EhTecnico(usuario))
            {
                var tipos = new List<int> { (int)TipoUsuarioPermissao.TecnicoAgronomo };

                // A manager technician gets the union of the technician menus and the manager
                // menus.
                if (usuario.TecnicoAgronomo.Gerente)
                    tipos.Add((int)TipoUsuarioPermissao.Gerente);

                return ListarPorTipoUsuario(tipos.ToArray());
            }

            if (UsuarioHelper.EhVendedor(usuario))
            {
                var tipos = new List<int> { (int)TipoUsuarioPermissao.VendedorLojista };

                return ListarPorTipoUsuario(tipos.ToArray());
            }

            // Head-office and branch shopkeepers get the shopkeeper menus: the pre-proposal
            // workflow has branch steps (SubmeterParaMatriz, DevolverParaFilial).
            if (UsuarioHelper.EhLojista(usuario))
            {
                var tipos = new List<int> { (int)TipoUsuarioPermissao.Lojista };

                return ListarPorTipoUsuario(tipos.ToArray());
            }
         
            return new List<Menu>();
        }

        /// <summary>
        /// Distinct keeps one copy of a menu granted to more than one of the given types. For
        /// example, a menu permitted to both TecnicoAgronomo and Gerente appears once for a manager
        /// technician.
        /// </summary>
        private List<Menu> ListarPorTipoUsuario(int[] tiposUsuario)
        {
            return _context.Permissoes
                .Include(q => q.Menu)
                .Where(p => tiposUsuario.Contains((int)p.TipoUsuario) && !p.Menu.Invisivel)
                .Select(p => p.Menu)
                .Distinct()
                .ToList();
        }
    }
}

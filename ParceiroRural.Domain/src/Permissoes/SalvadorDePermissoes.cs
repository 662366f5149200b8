/*
 * Replaces the set of menus granted to one user type by diffing the stored Permissao rows against
 * the incoming array, inside a TransactionScope.
 */
using System;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Permissoes
{
	internal sealed class SalvadorDePermissoes : ISalvadorDePermissoes
	{
		private readonly IParceiroRuralContext _context;
		/// <summary>
		/// Set by Iniciar at the start of each Salvar call and read by SalvarPermissao, so one
		/// instance serves one call at a time.
		/// </summary>
		private Permissao[] _permissoes;

		public SalvadorDePermissoes(IParceiroRuralContext context)
		{
			_context = context;
		}

		public void Salvar(Permissao[] permissoes)
		{
			Iniciar(permissoes);

			using (var scope = new TransactionScope())
			{
				SalvarPermissao();
				scope.Complete();
			}
		}

		private void Iniciar(Permissao[] permissoes)
		{
			_permissoes = permissoes;
		}

		private void SalvarPermissao()
		{
			// Only the first element's TipoUsuario is used, so every element is treated as
			// belonging to that user type.
			var primeiraPermissao = _permissoes.FirstOrDefault();
			var permissao = _context.Permissoes.Where(q => q.TipoUsuario == primeiraPermissao.TipoUsuario);

			var atual = permissao.Select(q => q.IdMenu).ToList();
			var novo = _permissoes.Select(q => q.IdMenu).ToList();

			// Example: stored menus {1,2,3} and incoming {2,3,4} remove 1 and add 4, while 2 and 3
			// stay untouched.
			var idsARemover = atual.Except(novo).ToList();
			var idsAAdicionar = novo.Except(atual).ToList();

			_context.Permissoes.RemoveRange(permissao.Where(q => idsARemover.Contains(q.IdMenu)));

			_context.Permissoes.AddRange(idsAAdicionar.Select(id => new Permissao()
			{
				TipoUsuario = primeiraPermissao.TipoUsuario,
				IdMenu = id
			}));

			_context.SaveChanges();
		}
	}
}

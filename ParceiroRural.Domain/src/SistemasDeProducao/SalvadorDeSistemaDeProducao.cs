/*
 * Saves a production system and its culture-type links as two saves inside one transaction scope.
 * Salvar keeps the entity in a field. Iniciar copies its culture types to a list and empties the
 * collection, so the first save writes the system alone. The second save reloads the system by Id
 * and rebuilds its links from culture types queried by the copied Ids.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.TiposDeCultura;

namespace ParceiroRural.Domain.SistemasDeProducao
{
	internal sealed class SalvadorDeSistemaDeProducao : ISalvadorDeSistemaDeProducao
	{
		private readonly IParceiroRuralContext _context;
		private List<TipoDeCultura> _tiposDeCultura;
		private SistemaDeProducao _sistemaDeProducao;

		public SalvadorDeSistemaDeProducao(IParceiroRuralContext context)
		{
			_context = context;
		}

		public void Salvar(SistemaDeProducao sistemaDeProducao)
		{
			_sistemaDeProducao = sistemaDeProducao;

			Iniciar();

			using (TransactionScope transaction = new TransactionScope())
			{
				SalvarSistemaDeProducao();

				SalvarTiposDeCultura();

				// This line runs only if both saves succeed. Otherwise the scope is disposed
				// without Complete and the work is rolled back.
				transaction.Complete();
			}
		}

		private void Iniciar()
		{
			_tiposDeCultura = _sistemaDeProducao.TiposDeCultura.ToList();

			_sistemaDeProducao.TiposDeCultura.Clear();
		}

		private void SalvarSistemaDeProducao()
		{
			_context.SistemasDeProducao.AddOrUpdate(_sistemaDeProducao);

			_context.SaveChanges();
		}

		private void SalvarTiposDeCultura()
		{
			// The Id of the saved system is used to load the tracked entity from the context.
			SistemaDeProducao sistemaDeProducao = _context.SistemasDeProducao.First(q => q.Id == _sistemaDeProducao.Id);

			sistemaDeProducao.TiposDeCultura.Clear();

			List<int> idsTipoDeCultura = _tiposDeCultura.Select(q => q.Id).ToList();

			// Ids with no matching culture type in the context are skipped, and duplicate Ids
			// yield each type once.
			foreach (TipoDeCultura tipoDeCultura in _context.TiposDeCultura.Where(q => idsTipoDeCultura.Contains(q.Id)))
			{
				sistemaDeProducao.TiposDeCultura.Add(tipoDeCultura);
			}

			_context.SaveChanges();
		}
	}
}

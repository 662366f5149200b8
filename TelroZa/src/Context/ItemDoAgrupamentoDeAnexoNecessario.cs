/*
 * Maps each row of the dbo.ItemDoAgrupamentoDeAnexoNecessario table, through LINQ to SQL
 * attributes, to an object holding two required integer ids stored in the backing fields named by
 * each Storage setting.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ItemDoAgrupamentoDeAnexoNecessario")]
	public class ItemDoAgrupamentoDeAnexoNecessario
	{
		
		private int _IdAgrupamentoDeAnexoNecessario;
		
		private int _IdAnexoNecessario;
		
    public ItemDoAgrupamentoDeAnexoNecessario()
		{
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this column out of the optimistic concurrency comparison LINQ to
		/// SQL makes when submitting changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAgrupamentoDeAnexoNecessario", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdAgrupamentoDeAnexoNecessario
		{
			get
			{
				return this._IdAgrupamentoDeAnexoNecessario;
			}
			set
			{
				// Writes only a changed value and raises no change notification.
				if ((this._IdAgrupamentoDeAnexoNecessario != value))
				{
					this._IdAgrupamentoDeAnexoNecessario = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAnexoNecessario", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdAnexoNecessario
		{
			get
			{
				return this._IdAnexoNecessario;
			}
			set
			{
				if ((this._IdAnexoNecessario != value))
				{
					this._IdAnexoNecessario = value;
				}
			}
		}
	}
}

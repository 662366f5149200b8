/*
 * Maps a dbo.RegimeDeCriacao row for LINQ to SQL: a name, an optional AnimaisPorHectare value and
 * the DadosDaProposta rows whose IdRegimeDeCriacao equals this Id. Each scalar setter raises
 * PropertyChanging and PropertyChanged around the write, and only when the value actually differs.
 * Adding an item to DadosDaPropostas or removing one runs a callback that points that item's
 * RegimeDeCriacao at this instance or at null.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RegimeDeCriacao")]
	public class RegimeDeCriacao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private System.Nullable<int> _AnimaisPorHectare;
		
		private EntitySet<DadosDaProposta> _DadosDaPropostas;
		
		public RegimeDeCriacao()
		{
			// Without these callbacks, adding or removing an item here would leave the item's own
			// RegimeDeCriacao unchanged.
			this._DadosDaPropostas = new EntitySet<DadosDaProposta>(new Action<DadosDaProposta>(this.attach_DadosDaPropostas), new Action<DadosDaProposta>(this.detach_DadosDaPropostas));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nome", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Nome
		{
			get
			{
				return this._Nome;
			}
			set
			{
				if ((this._Nome != value))
				{
					this.SendPropertyChanging();
					this._Nome = value;
					this.SendPropertyChanged("Nome");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AnimaisPorHectare", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AnimaisPorHectare
		{
			get
			{
				return this._AnimaisPorHectare;
			}
			set
			{
				// Nullable comparison: null to 5 or 5 to null counts as a change, and null to null
				// does not.
				if ((this._AnimaisPorHectare != value))
				{
					this.SendPropertyChanging();
					this._AnimaisPorHectare = value;
					this.SendPropertyChanged("AnimaisPorHectare");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RegimeDeCriacao_DadosDaProposta", Storage="_DadosDaPropostas", ThisKey="Id", OtherKey="IdRegimeDeCriacao")]
		public EntitySet<DadosDaProposta> DadosDaPropostas
		{
			get
			{
				return this._DadosDaPropostas;
			}
			set
			{
				// Assign replaces the items in the existing EntitySet, so its attach and detach
				// callbacks remain attached.
				this._DadosDaPropostas.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_DadosDaPropostas(DadosDaProposta entity)
		{
			this.SendPropertyChanging();
			entity.RegimeDeCriacao = this;
		}
		
		/// <summary>
		/// PropertyChanging is raised first, so this instance is recorded as changing before the
		/// item's reference is cleared.
		/// </summary>
		private void detach_DadosDaPropostas(DadosDaProposta entity)
		{
			this.SendPropertyChanging();
			entity.RegimeDeCriacao = null;
		}
	}
}

/*
 * Maps a dbo.Regiao row for LINQ to SQL, holding a name and the UnidadeAtendimento rows whose
 * IdRegiao equals this Id. Scalar setters notify listeners before and after each change. The
 * collection is built in the constructor with attach and detach callbacks, so adding or removing
 * an item through it also sets or clears that item's Regiao reference.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Regiao")]
	public class Regiao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private EntitySet<UnidadeAtendimento> _UnidadeAtendimentos;
		
		public Regiao()
		{
			// Created eagerly, so UnidadeAtendimentos is never null, even on a new, unsaved
			// instance.
			this._UnidadeAtendimentos = new EntitySet<UnidadeAtendimento>(new Action<UnidadeAtendimento>(this.attach_UnidadeAtendimentos), new Action<UnidadeAtendimento>(this.detach_UnidadeAtendimentos));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nome", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Regiao_UnidadeAtendimento", Storage="_UnidadeAtendimentos", ThisKey="Id", OtherKey="IdRegiao")]
		public EntitySet<UnidadeAtendimento> UnidadeAtendimentos
		{
			get
			{
				return this._UnidadeAtendimentos;
			}
			set
			{
				// Assign replaces the items inside the existing EntitySet rather than swapping the
				// object, so the attach and detach callbacks stay in place.
				this._UnidadeAtendimentos.Assign(value);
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
		
		/// <summary>
		/// Runs when an item is added to UnidadeAtendimentos; pointing the item back here keeps
		/// both sides of the association consistent.
		/// </summary>
		private void attach_UnidadeAtendimentos(UnidadeAtendimento entity)
		{
			this.SendPropertyChanging();
			entity.Regiao = this;
		}
		
		/// <summary>
		/// Raises PropertyChanging on this region before clearing the item's reference, so the
		/// tracker sees this instance as changing too.
		/// </summary>
		private void detach_UnidadeAtendimentos(UnidadeAtendimento entity)
		{
			this.SendPropertyChanging();
			entity.Regiao = null;
		}
	}
}

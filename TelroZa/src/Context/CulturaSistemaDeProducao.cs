/*
 * Links one TipoCultura to one SistemaDeProducao, with the pair of their Ids as the row's primary
 * key, so each pairing can be stored once. Each side is held twice: as a raw foreign-key int and
 * as an EntityRef to the loaded object. The association setters keep the two in step and also
 * update the parent's CulturaSistemaDeProducaos collection. Once an EntityRef has been loaded or
 * assigned, the raw Id setters refuse changes, so from then on the link can only change through
 * the object properties.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CulturaSistemaDeProducao")]
	public class CulturaSistemaDeProducao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdTipoCultura;
		
		private int _IdSistemaDeProducao;

		private EntityRef<SistemaDeProducao> _SistemaDeProducao;

		private EntityRef<TipoCultura> _TipoCultura;

		public CulturaSistemaDeProducao()
		{
			this._SistemaDeProducao = default(EntityRef<SistemaDeProducao>);
			this._TipoCultura = default(EntityRef<TipoCultura>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoCultura", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdTipoCultura
		{
			get
			{
				return this._IdTipoCultura;
			}
			set
			{
				if ((this._IdTipoCultura != value))
				{
					// Changing the key directly while the referenced object is present would leave
					// the two disagreeing, so this throws instead.
					if (this._TipoCultura.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoCultura = value;
					this.SendPropertyChanged("IdTipoCultura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdSistemaDeProducao", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdSistemaDeProducao
		{
			get
			{
				return this._IdSistemaDeProducao;
			}
			set
			{
				if ((this._IdSistemaDeProducao != value))
				{
					if (this._SistemaDeProducao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSistemaDeProducao = value;
					this.SendPropertyChanged("IdSistemaDeProducao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SistemaDeProducao_CulturaSistemaDeProducao", Storage="_SistemaDeProducao", ThisKey="IdSistemaDeProducao", OtherKey="Id", IsForeignKey=true)]
		public SistemaDeProducao SistemaDeProducao
		{
			get
			{
				return this._SistemaDeProducao.Entity;
			}
			set
			{
				SistemaDeProducao previousValue = this._SistemaDeProducao.Entity;
				// The second test lets the first assignment run even when old and new are both
				// null.
				if (((previousValue != value) 
							|| (this._SistemaDeProducao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before removing this row from the old parent's
					// collection. If that removal calls back into this setter with null, the guard
					// above sees no change and returns.
					if ((previousValue != null))
					{
						this._SistemaDeProducao.Entity = null;
						previousValue.CulturaSistemaDeProducaos.Remove(this);
					}
					this._SistemaDeProducao.Entity = value;
					if ((value != null))
					{
						value.CulturaSistemaDeProducaos.Add(this);
						// Writes the backing field, not IdSistemaDeProducao, whose setter would
						// throw now that the reference is assigned. Example: moving from a system
						// with Id 3 to one with Id 7 takes this row out of the first collection,
						// adds it to the second and sets the key to 7.
						this._IdSistemaDeProducao = value.Id;
					}
					else
					{
						this._IdSistemaDeProducao = default(int);
					}
					this.SendPropertyChanged("SistemaDeProducao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_CulturaSistemaDeProducao", Storage="_TipoCultura", ThisKey="IdTipoCultura", OtherKey="Id", IsForeignKey=true)]
		public TipoCultura TipoCultura
		{
			get
			{
				return this._TipoCultura.Entity;
			}
			set
			{
				TipoCultura previousValue = this._TipoCultura.Entity;
				if (((previousValue != value) 
							|| (this._TipoCultura.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoCultura.Entity = null;
						previousValue.CulturaSistemaDeProducaos.Remove(this);
					}
					this._TipoCultura.Entity = value;
					if ((value != null))
					{
						value.CulturaSistemaDeProducaos.Add(this);
						this._IdTipoCultura = value.Id;
					}
					else
					{
						// Same steps as SistemaDeProducao. Clearing the reference leaves
						// _IdTipoCultura at 0 rather than null, because the column is a
						// non-nullable int.
						this._IdTipoCultura = default(int);
					}
					this.SendPropertyChanged("TipoCultura");
				}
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
	}
}

/*
 * Maps one row of the dbo.TecnologiaDoTipoDeCultura table into a LINQ to SQL entity that pairs a
 * Tecnologia code and a ValorBase amount with a parent TipoCultura. Each column setter does
 * nothing for an equal value. Otherwise it runs its partial Changing hook, raises
 * PropertyChanging, writes the field, raises PropertyChanged and then runs the Changed hook. The
 * TipoCultura reference and the IdTipoCultura key share state: assigning the reference rewrites
 * the key and moves this row between the parents' TecnologiaDoTipoDeCulturas collections. Once the
 * reference is loaded or assigned, the key can no longer be set directly.
 */
#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TecnologiaDoTipoDeCultura")]
	public partial class TecnologiaDoTipoDeCultura : INotifyPropertyChanging, INotifyPropertyChanged
	{

        /// <summary>
        /// A single instance with an empty property name is reused for every PropertyChanging
        /// event, so listeners are not told which property is about to change.
        /// </summary>
        static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _IdTipoCultura;

        private int _Tecnologia;

        private decimal _ValorBase;

        private EntityRef<TipoCultura> _TipoCultura;
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdTipoCulturaChanging(int value);
    partial void OnIdTipoCulturaChanged();
    partial void OnTecnologiaChanging(int value);
    partial void OnTecnologiaChanged();
    partial void OnValorBaseChanging(decimal value);
    partial void OnValorBaseChanged();
    #endregion

		#region Construtor
		public TecnologiaDoTipoDeCultura()
		{
			this._TipoCultura = default(EntityRef<TipoCultura>);
			OnCreated();
		}
		#endregion

		/// <summary>
		/// Identity column filled in by the database; AutoSync.OnInsert copies the generated value
		/// back into _Id after an insert. Together with IdTipoCultura it forms a two-column primary
		/// key.
		/// </summary>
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTipoCultura", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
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
					// Once the parent has been loaded or assigned, the key must change through the
					// TipoCultura property instead, or the key and the reference would disagree.
					if (this._TipoCultura.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTipoCulturaChanging(value);
					this.SendPropertyChanging();
					this._IdTipoCultura = value;
					this.SendPropertyChanged("IdTipoCultura");
					this.OnIdTipoCulturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tecnologia", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Tecnologia
		{
			get
			{
				return this._Tecnologia;
			}
			set
			{
				if ((this._Tecnologia != value))
				{
					this.OnTecnologiaChanging(value);
					this.SendPropertyChanging();
					this._Tecnologia = value;
					this.SendPropertyChanged("Tecnologia");
					this.OnTecnologiaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorBase", DbType="Decimal(18,2) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal ValorBase
		{
			get
			{
				return this._ValorBase;
			}
			set
			{
				if ((this._ValorBase != value))
				{
					this.OnValorBaseChanging(value);
					this.SendPropertyChanging();
					this._ValorBase = value;
					this.SendPropertyChanged("ValorBase");
					this.OnValorBaseChanged();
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

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_TecnologiaDoTipoDeCultura", Storage="_TipoCultura", ThisKey="IdTipoCultura", OtherKey="Id", IsForeignKey=true)]
		public TipoCultura TipoCultura
		{
			get
			{
				return this._TipoCultura.Entity;
			}
			set
			{
				TipoCultura previousValue = this._TipoCultura.Entity;
				// The second test lets a first assignment run even when it equals the current
				// unloaded value. For example, setting null on a fresh row whose IdTipoCultura is
				// 7 still takes this branch and resets the key to 0.
				if (((previousValue != value) 
							|| (this._TipoCultura.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity is cleared before Remove is called, so any re-entry into this
						// setter during that call finds no previous parent to detach again.
						this._TipoCultura.Entity = null;
						previousValue.TecnologiaDoTipoDeCulturas.Remove(this);
					}
					this._TipoCultura.Entity = value;
					if ((value != null))
					{
						value.TecnologiaDoTipoDeCulturas.Add(this);
						// The key field is written directly, bypassing the IdTipoCultura setter,
						// whose foreign-key check would throw now that the reference is assigned.
						this._IdTipoCultura = value.Id;
					}
					else
					{
						this._IdTipoCultura = default(int);
					}
					this.SendPropertyChanged("TipoCultura");
				}
			}
		}
	}
}
#pragma warning restore 1591

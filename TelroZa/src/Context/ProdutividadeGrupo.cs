/*
 * Maps one row of dbo.ProdutividadeGrupo for LINQ to SQL: four integer columns and a Principal
 * flag, three foreign-key references (Cidade, Produtor, TipoCultura) and a child set of
 * Produtividade rows. Each setter that really changes a value raises PropertyChanging first and
 * PropertyChanged after, which is how a DataContext notices edits. The reference setters keep both
 * sides in step: they unlink this group from the old parent's ProdutividadeGrupos, link it into
 * the new one and copy the parent's Id into the matching key field. Once a reference is loaded or
 * assigned, its integer key can only change through that reference.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProdutividadeGrupo")]
	public class ProdutividadeGrupo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name, so PropertyChanging listeners are never
		/// told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProdutor;
		
		private int _IdCidade;
		
		private int _IdTipoCultura;
		
		private bool _Principal;

		private EntitySet<Produtividade> _Produtividades;
		
		private EntityRef<Cidade> _Cidade;
		
		private EntityRef<Produtor> _Produtor;
		
		private EntityRef<TipoCultura> _TipoCultura;
		
		public ProdutividadeGrupo()
		{
			// The attach and detach callbacks run whenever a Produtividade enters or leaves this
			// set, which keeps each child's back reference pointing at the right group.
			this._Produtividades = new EntitySet<Produtividade>(new Action<Produtividade>(this.attach_Produtividades), new Action<Produtividade>(this.detach_Produtividades));
			this._Cidade = default(EntityRef<Cidade>);
			this._Produtor = default(EntityRef<Produtor>);
			this._TipoCultura = default(EntityRef<TipoCultura>);
		}
		
		/// <summary>
		/// Identity column: the database assigns the value and AutoSync.OnInsert reads it back
		/// after insert, so a new unsaved group still holds 0. UpdateCheck.Never leaves every
		/// column here out of optimistic concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the current value is a no-op and raises no events; the same guard is
				// used by every scalar setter.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage="_IdProdutor", DbType="Int NOT NULL")]
		public int IdProdutor
		{
			get
			{
				return this._IdProdutor;
			}
			set
			{
				if ((this._IdProdutor != value))
				{
					// After Produtor has been loaded or assigned, changing the raw key throws
					// ForeignKeyReferenceAlreadyHasValueException; change the Produtor property
					// instead, which updates this field itself.
					if (this._Produtor.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProdutor = value;
					this.SendPropertyChanged("IdProdutor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage="_IdCidade", DbType="Int NOT NULL")]
		public int IdCidade
		{
			get
			{
				return this._IdCidade;
			}
			set
			{
				if ((this._IdCidade != value))
				{
					if (this._Cidade.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCidade = value;
					this.SendPropertyChanged("IdCidade");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage="_IdTipoCultura", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage="_Principal", DbType="Bit NOT NULL")]
		public bool Principal
		{
			get
			{
				return this._Principal;
			}
			set
			{
				if ((this._Principal != value))
				{
					this.SendPropertyChanging();
					this._Principal = value;
					this.SendPropertyChanged("Principal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProdutividadeGrupo_Produtividade", Storage="_Produtividades", ThisKey="Id", OtherKey="IdProdutividadeGrupo")]
		public EntitySet<Produtividade> Produtividades
		{
			get
			{
				return this._Produtividades;
			}
			set
			{
				// Replaces the set's contents with the given items rather than swapping in the
				// passed collection object.
				this._Produtividades.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_ProdutividadeGrupo", Storage="_Cidade", ThisKey="IdCidade", OtherKey="Id", IsForeignKey=true)]
		public Cidade Cidade
		{
			get
			{
				return this._Cidade.Entity;
			}
			set
			{
				Cidade previousValue = this._Cidade.Entity;
				// Also proceeds when the reference was never loaded or assigned, so assigning null
				// to a fresh group still marks it assigned and sets IdCidade to 0.
				if (((previousValue != value) 
							|| (this._Cidade.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old city's collection is edited, so
						// anything that Remove triggers sees this link already cleared.
						this._Cidade.Entity = null;
						previousValue.ProdutividadeGrupos.Remove(this);
					}
					this._Cidade.Entity = value;
					if ((value != null))
					{
						value.ProdutividadeGrupos.Add(this);
						// The key is written to the field directly, skipping the IdCidade setter
						// that would throw now that the reference is assigned; a city with Id 7
						// leaves IdCidade at 7.
						this._IdCidade = value.Id;
					}
					else
					{
						// The column is NOT NULL, so a null reference is stored as key 0, not as a
						// missing value.
						this._IdCidade = default(int);
					}
					this.SendPropertyChanged("Cidade");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Produtor_ProdutividadeGrupo", Storage="_Produtor", ThisKey="IdProdutor", OtherKey="Id", IsForeignKey=true)]
		public Produtor Produtor
		{
			get
			{
				return this._Produtor.Entity;
			}
			set
			{
				Produtor previousValue = this._Produtor.Entity;
				// Same sequence as Cidade: unlink from the old producer's ProdutividadeGrupos,
				// link to the new one, then copy its Id into IdProdutor, or 0 for null.
				if (((previousValue != value) 
							|| (this._Produtor.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Produtor.Entity = null;
						previousValue.ProdutividadeGrupos.Remove(this);
					}
					this._Produtor.Entity = value;
					if ((value != null))
					{
						value.ProdutividadeGrupos.Add(this);
						this._IdProdutor = value.Id;
					}
					else
					{
						this._IdProdutor = default(int);
					}
					this.SendPropertyChanged("Produtor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_ProdutividadeGrupo", Storage="_TipoCultura", ThisKey="IdTipoCultura", OtherKey="Id", IsForeignKey=true)]
		public TipoCultura TipoCultura
		{
			get
			{
				return this._TipoCultura.Entity;
			}
			set
			{
				TipoCultura previousValue = this._TipoCultura.Entity;
				// Same sequence for the crop type, keeping IdTipoCultura equal to the assigned
				// TipoCultura's Id, or 0 when cleared.
				if (((previousValue != value) 
							|| (this._TipoCultura.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoCultura.Entity = null;
						previousValue.ProdutividadeGrupos.Remove(this);
					}
					this._TipoCultura.Entity = value;
					if ((value != null))
					{
						value.ProdutividadeGrupos.Add(this);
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before a field is written so change tracking can capture the old state.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this one builds new arguments carrying the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when a Produtividade is added to Produtividades; raises PropertyChanging on this
		/// group, then points the child's ProdutividadeGrupo at it.
		/// </summary>
		private void attach_Produtividades(Produtividade entity)
		{
			this.SendPropertyChanging();
			entity.ProdutividadeGrupo = this;
		}
		
		/// <summary>
		/// Runs when a Produtividade is removed from the set and clears the child's
		/// ProdutividadeGrupo reference.
		/// </summary>
		private void detach_Produtividades(Produtividade entity)
		{
			this.SendPropertyChanging();
			entity.ProdutividadeGrupo = null;
		}
	}
}
#pragma warning restore 1591

/*
 * Maps a row of dbo.CodigoDeExcecaoPelaCultura for LINQ to SQL: a four-character code tied to one
 * TipoEmprestimo and one TipoCultura by id. Each link is stored both as an int id column and as an
 * EntityRef, and the setters keep the two in agreement. The reference setters also move this
 * object between the old and new parent's CodigoDeExcecaoPelaCulturas collections. Scalar setters
 * raise the changing event before writing, so a tracking DataContext can capture the old value.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CodigoDeExcecaoPelaCultura")]
	public  partial class CodigoDeExcecaoPelaCultura : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdTipoDeEmprestimo;
		
		private int _IdTipoDeCultura;
		
		private string _Codigo;
		
		private EntityRef<TipoCultura> _TipoCultura;
		
		private EntityRef<TipoEmprestimo> _TipoEmprestimo;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdTipoDeEmprestimoChanging(int value);
		partial void OnIdTipoDeEmprestimoChanged();
		partial void OnIdTipoDeCulturaChanging(int value);
		partial void OnIdTipoDeCulturaChanged();
		partial void OnCodigoChanging(string value);
		partial void OnCodigoChanged();
		#endregion
		
		#region Construtores
		public CodigoDeExcecaoPelaCultura()
		{
			this._TipoCultura = default(EntityRef<TipoCultura>);
			this._TipoEmprestimo = default(EntityRef<TipoEmprestimo>);
			OnCreated();
		}
		#endregion
		/// <summary>
		/// Id is produced by the database on insert and copied back into _Id by AutoSync.OnInsert,
		/// so a new object reads 0 until it has been submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoDeEmprestimo", DbType="Int NOT NULL")]
		public int IdTipoDeEmprestimo
		{
			get
			{
				return this._IdTipoDeEmprestimo;
			}
			set
			{
				if ((this._IdTipoDeEmprestimo != value))
				{
					// Refusing the change once TipoEmprestimo is loaded or assigned keeps
					// IdTipoDeEmprestimo from pointing at a different row than the reference; set
					// TipoEmprestimo to relink instead.
					if (this._TipoEmprestimo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTipoDeEmprestimoChanging(value);
					this.SendPropertyChanging();
					this._IdTipoDeEmprestimo = value;
					this.SendPropertyChanged("IdTipoDeEmprestimo");
					this.OnIdTipoDeEmprestimoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoDeCultura", DbType="Int NOT NULL")]
		public int IdTipoDeCultura
		{
			get
			{
				return this._IdTipoDeCultura;
			}
			set
			{
				if ((this._IdTipoDeCultura != value))
				{
					if (this._TipoCultura.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTipoDeCulturaChanging(value);
					this.SendPropertyChanging();
					this._IdTipoDeCultura = value;
					this.SendPropertyChanged("IdTipoDeCultura");
					this.OnIdTipoDeCulturaChanged();
				}
			}
		}
		
		/// <summary>
		/// Codigo maps to VarChar(4) NOT NULL; the setter compares by string value and checks
		/// neither length nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Codigo", DbType="VarChar(4) NOT NULL", CanBeNull=false)]
		public string Codigo
		{
			get
			{
				return this._Codigo;
			}
			set
			{
				if ((this._Codigo != value))
				{
					this.OnCodigoChanging(value);
					this.SendPropertyChanging();
					this._Codigo = value;
					this.SendPropertyChanged("Codigo");
					this.OnCodigoChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike the associations in CienteDoRepositorio, this one has no DeleteOnNull, so setting
		/// TipoCultura to null changes the id to 0 but does not mark the row for deletion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_CodigoDeExcecaoPelaCultura", Storage="_TipoCultura", ThisKey="IdTipoDeCultura", OtherKey="Id", IsForeignKey=true)]
		public TipoCultura TipoCultura
		{
			get
			{
				return this._TipoCultura.Entity;
			}
			set
			{
				// Reading Entity here may trigger a lazy load of the current TipoCultura, so the
				// old parent is found even if it was never touched before.
				TipoCultura previousValue = this._TipoCultura.Entity;
				if (((previousValue != value) 
							|| (this._TipoCultura.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoCultura.Entity = null;
						previousValue.CodigoDeExcecaoPelaCulturas.Remove(this);
					}
					this._TipoCultura.Entity = value;
					if ((value != null))
					{
						value.CodigoDeExcecaoPelaCulturas.Add(this);
						// The id is copied to the field directly, because the IdTipoDeCultura
						// setter would throw while the reference is assigned; a TipoCultura with
						// Id 3 yields _IdTipoDeCultura = 3.
						this._IdTipoDeCultura = value.Id;
					}
					else
					{
						this._IdTipoDeCultura = default(int);
					}
					this.SendPropertyChanged("TipoCultura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoEmprestimo_CodigoDeExcecaoPelaCultura", Storage="_TipoEmprestimo", ThisKey="IdTipoDeEmprestimo", OtherKey="Id", IsForeignKey=true)]
		public TipoEmprestimo TipoEmprestimo
		{
			get
			{
				return this._TipoEmprestimo.Entity;
			}
			set
			{
				TipoEmprestimo previousValue = this._TipoEmprestimo.Entity;
				if (((previousValue != value) 
							|| (this._TipoEmprestimo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoEmprestimo.Entity = null;
						// The old TipoEmprestimo's collection loses this object only after the
						// reference is cleared, so a detach callback that sets TipoEmprestimo back
						// to null finds no previous value left.
						previousValue.CodigoDeExcecaoPelaCulturas.Remove(this);
					}
					this._TipoEmprestimo.Entity = value;
					if ((value != null))
					{
						value.CodigoDeExcecaoPelaCulturas.Add(this);
						this._IdTipoDeEmprestimo = value.Id;
					}
					else
					{
						// Assigning null leaves IdTipoDeEmprestimo at 0, the default of int.
						this._IdTipoDeEmprestimo = default(int);
					}
					this.SendPropertyChanged("TipoEmprestimo");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// All changing notifications share the static arguments with an empty property
				// name.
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
#pragma warning restore 1591

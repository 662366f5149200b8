/*
 * Maps one row of dbo.ProagroAnexo for LINQ to SQL, linking an Anexo to a ProagroSolicitacao and
 * carrying a ReenvioNecessario flag. Each of the two foreign keys pairs a raw id with a navigation
 * property. The navigation setter keeps the id and the parent's ProagroAnexos collection in step,
 * and the raw id setter refuses changes once the navigation is set. Through IVinculoAnexo, the row
 * exposes its Anexo to attachment code that does not know the concrete type.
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

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroAnexo")]
	public partial class ProagroAnexo : PrivatraUtil3.Linq.IEntity, DraleVel.Models.IVinculoAnexo, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args for every PropertyChanging notice.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnexo;
		
		private bool _ReenvioNecessario;
		
		private int _IdSolicitacao;
		
		private EntityRef<Anexo> _Anexo;

		private EntityRef<ProagroSolicitacao> _ProagroSolicitacao;

		/// <summary>
		/// Returns the same object as the Anexo property, typed as IAnexo.
		/// </summary>
		DraleVel.Models.IAnexo DraleVel.Models.IVinculoAnexo.Anexo
		{
			get
			{ 
				return this.Anexo;
			}
		}

		public ProagroAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._ProagroSolicitacao = default(EntityRef<ProagroSolicitacao>);
		}
		
		/// <summary>
		/// Identity column: the database generates the value, and AutoSync.OnInsert copies it back
		/// into Id after the insert. A new, unsaved row holds 0 unless it is set.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAnexo", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdAnexo
		{
			get
			{
				return this._IdAnexo;
			}
			set
			{
				if ((this._IdAnexo != value))
				{
					// Once Anexo has been loaded or assigned, IdAnexo can change only through the
					// Anexo property, so the id and the entity cannot drift apart.
					if (this._Anexo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAnexoChanging(value);
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
					this.OnIdAnexoChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-null bit column; a new row starts as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReenvioNecessario", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ReenvioNecessario
		{
			get
			{
				return this._ReenvioNecessario;
			}
			set
			{
				if ((this._ReenvioNecessario != value))
				{
					// The hook runs first, then PropertyChanging before the write so a tracker can
					// copy the original, then PropertyChanged and the Changed hook after it.
					this.OnReenvioNecessarioChanging(value);
					this.SendPropertyChanging();
					this._ReenvioNecessario = value;
					this.SendPropertyChanged("ReenvioNecessario");
					this.OnReenvioNecessarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSolicitacao", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdSolicitacao
		{
			get
			{
				return this._IdSolicitacao;
			}
			set
			{
				if ((this._IdSolicitacao != value))
				{
					if (this._ProagroSolicitacao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSolicitacaoChanging(value);
					this.SendPropertyChanging();
					this._IdSolicitacao = value;
					this.SendPropertyChanged("IdSolicitacao");
					this.OnIdSolicitacaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ProagroAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public TelroZa.Context.Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				TelroZa.Context.Anexo previousValue = this._Anexo.Entity;
				// Proceeds when the Anexo differs or when the reference is still unloaded.
				// Assigning null to an unloaded reference therefore still marks it and zeroes
				// IdAnexo.
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.OnAnexoChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before this row is removed from the old Anexo's
						// ProagroAnexos. A callback from that collection into this setter then
						// finds nothing left to unlink.
						this._Anexo.Entity = null;
						previousValue.ProagroAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.ProagroAnexos.Add(this);
						// Written to the field rather than through IdAnexo, whose guard would now
						// throw. An Anexo with Id 12 sets IdAnexo to 12, and null sets 0.
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
					this.OnAnexoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroSolicitacao_ProagroAnexo", Storage="_ProagroSolicitacao", ThisKey="IdSolicitacao", OtherKey="Id", IsForeignKey=true)]
		public TelroZa.Context.ProagroSolicitacao ProagroSolicitacao
		{
			get
			{
				return this._ProagroSolicitacao.Entity;
			}
			set
			{
				TelroZa.Context.ProagroSolicitacao previousValue = this._ProagroSolicitacao.Entity;
				if (((previousValue != value) 
							|| (this._ProagroSolicitacao.HasLoadedOrAssignedValue == false)))
				{
					this.OnProagroSolicitacaoChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroSolicitacao.Entity = null;
						previousValue.ProagroAnexos.Remove(this);
					}
					// Same pattern with ProagroSolicitacao: the row leaves the old solicitation's
					// ProagroAnexos and joins the new one's, and IdSolicitacao takes the new Id,
					// or 0 for null.
					this._ProagroSolicitacao.Entity = value;
					if ((value != null))
					{
						value.ProagroAnexos.Add(this);
						this._IdSolicitacao = value.Id;
					}
					else
					{
						this._IdSolicitacao = default(int);
					}
					this.SendPropertyChanged("ProagroSolicitacao");
					this.OnProagroSolicitacaoChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is subscribed.
		/// </summary>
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

        #region Extensibility Method Definitions

        #region Hooks to Helper methods

        /// <summary>
        /// Bodiless partial methods: calls to any of them without an implementation elsewhere in
        /// the class are dropped. LINQ to SQL calls OnLoaded and OnValidate when they are
        /// implemented.
        /// </summary>
        partial void OnLoaded();

        partial void OnValidate(System.Data.Linq.ChangeAction action);

        partial void OnCreated();

		#endregion

		#region Hooks to Property methods

		partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdAnexoChanging(int value);
        partial void OnIdAnexoChanged();
        partial void OnReenvioNecessarioChanging(bool value);
        partial void OnReenvioNecessarioChanged();
        partial void OnIdSolicitacaoChanging(int value);
        partial void OnIdSolicitacaoChanged();

		#endregion

		#region Hooks to Relationship methods

		partial void OnAnexoChanging(TelroZa.Context.Anexo value);
		partial void OnAnexoChanged();
		partial void OnProagroSolicitacaoChanging(TelroZa.Context.ProagroSolicitacao value);
		partial void OnProagroSolicitacaoChanged();

		#endregion

        #endregion
    }
}
#pragma warning restore 1591

/*
 * Maps one row of dbo.ProagroAnaliseFinalSolicitacao for LINQ to SQL. The row shares its primary
 * key with the ProagroComplementoGerenteTecnico row it points to, so the two form a one-to-one
 * pair. The scalar setters and the navigation setter raise PropertyChanging before they write and
 * PropertyChanged after it, which lets a DataContext keep original values and lets bound views
 * refresh. Attached anexos and signed laudos live in two EntitySets. Their add and remove
 * callbacks keep each child's back-reference pointing at this row.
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

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroAnaliseFinalSolicitacao")]
	public partial class ProagroAnaliseFinalSolicitacao : DraleVel.Models.IProagroAnaliseFinalSolicitacao, DraleVel.Models.IObjetoComAnexos, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging notice, so
		/// no object is allocated per change. Listeners learn that a change is coming, not which
		/// property it touches.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdProagroComplementoGerenteTecnico;
		
		private string _Parecer;
		
		private System.DateTime _DataCriacao;
		
		private System.Nullable<System.DateTime> _DataEnvio;
		
		private EntitySet<ProagroAnaliseFinalSolicitacaoAnexo> _ProagroAnaliseFinalSolicitacaoAnexos;

		private EntitySet<ProagroLaudoAssinado> _ProagroLaudoAssinados;
		
		private EntityRef<ProagroComplementoGerenteTecnico> _ProagroComplementoGerenteTecnico;

        /// <summary>
        /// Returns the same EntitySet object as ProagroAnaliseFinalSolicitacaoAnexos, seen as
        /// IVinculoAnexo items, so later adds and removes show up on the next enumeration.
        /// </summary>
        IEnumerable<DraleVel.Models.IVinculoAnexo> DraleVel.Models.IObjetoComAnexos.Anexos => ProagroAnaliseFinalSolicitacaoAnexos;

		public ProagroAnaliseFinalSolicitacao()
		{
			// The two callbacks passed here run when an item is added to or removed from the set.
			// Adding a child through this collection therefore also links the child back to this
			// row.
			this._ProagroAnaliseFinalSolicitacaoAnexos = new EntitySet<ProagroAnaliseFinalSolicitacaoAnexo>(new Action<ProagroAnaliseFinalSolicitacaoAnexo>(this.attach_ProagroAnaliseFinalSolicitacaoAnexos), new Action<ProagroAnaliseFinalSolicitacaoAnexo>(this.detach_ProagroAnaliseFinalSolicitacaoAnexos));
			this._ProagroLaudoAssinados = new EntitySet<ProagroLaudoAssinado>(new Action<ProagroLaudoAssinado>(this.attach_ProagroLaudoAssinados), new Action<ProagroLaudoAssinado>(this.detach_ProagroLaudoAssinados));
			this._ProagroComplementoGerenteTecnico = default(EntityRef<ProagroComplementoGerenteTecnico>);
		}
		
		/// <summary>
		/// This column is both the primary key and the foreign key. UpdateCheck.Never, used here
		/// and on every other column, keeps the value out of the optimistic-concurrency comparison
		/// that LINQ to SQL adds to UPDATE and DELETE statements.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProagroComplementoGerenteTecnico", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdProagroComplementoGerenteTecnico
		{
			get
			{
				return this._IdProagroComplementoGerenteTecnico;
			}
			set
			{
				// Assigning the value already held does nothing: it raises no events and skips the
				// guard below.
				if ((this._IdProagroComplementoGerenteTecnico != value))
				{
					// Once the navigation reference has been loaded or assigned, the raw key can
					// change only through the ProagroComplementoGerenteTecnico property. This
					// keeps the id and the referenced entity from disagreeing.
					if (this._ProagroComplementoGerenteTecnico.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdProagroComplementoGerenteTecnicoChanging(value);
					this.SendPropertyChanging();
					this._IdProagroComplementoGerenteTecnico = value;
					this.SendPropertyChanged("IdProagroComplementoGerenteTecnico");
					this.OnIdProagroComplementoGerenteTecnicoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Parecer", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Parecer
		{
			get
			{
				return this._Parecer;
			}
			set
			{
				if ((this._Parecer != value))
				{
					this.OnParecerChanging(value);
					this.SendPropertyChanging();
					this._Parecer = value;
					this.SendPropertyChanged("Parecer");
					this.OnParecerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataCriacao", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataCriacao
		{
			get
			{
				return this._DataCriacao;
			}
			set
			{
				if ((this._DataCriacao != value))
				{
					this.OnDataCriacaoChanging(value);
					this.SendPropertyChanging();
					this._DataCriacao = value;
					this.SendPropertyChanged("DataCriacao");
					this.OnDataCriacaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataEnvio", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataEnvio
		{
			get
			{
				return this._DataEnvio;
			}
			set
			{
				if ((this._DataEnvio != value))
				{
					this.OnDataEnvioChanging(value);
					this.SendPropertyChanging();
					this._DataEnvio = value;
					this.SendPropertyChanged("DataEnvio");
					this.OnDataEnvioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroAnaliseFinalSolicitacao_ProagroAnaliseFinalSolicitacaoAnexo", Storage="_ProagroAnaliseFinalSolicitacaoAnexos", ThisKey="IdProagroComplementoGerenteTecnico", OtherKey="IdProagroAnaliseFinalSolicitacao")]
		public EntitySet<ProagroAnaliseFinalSolicitacaoAnexo> ProagroAnaliseFinalSolicitacaoAnexos
		{
			get
			{
				return this._ProagroAnaliseFinalSolicitacaoAnexos;
			}
			set
			{
				// Assign replaces the contents of the set but keeps the same EntitySet instance,
				// so the attach and detach callbacks wired in the constructor stay in place.
				this._ProagroAnaliseFinalSolicitacaoAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroAnaliseFinalSolicitacao_ProagroLaudoAssinado", Storage="_ProagroLaudoAssinados", ThisKey="IdProagroComplementoGerenteTecnico", OtherKey="IdProagroAnaliseFinalSolicitacao")]
		public EntitySet<ProagroLaudoAssinado> ProagroLaudoAssinados
		{
			get
			{
				return this._ProagroLaudoAssinados;
			}
			set
			{
				this._ProagroLaudoAssinados.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroComplementoGerenteTecnico_ProagroAnaliseFinalSolicitacao", Storage="_ProagroComplementoGerenteTecnico", ThisKey="IdProagroComplementoGerenteTecnico", OtherKey="Id", IsForeignKey=true)]
		public TelroZa.Context.ProagroComplementoGerenteTecnico ProagroComplementoGerenteTecnico
		{
			get
			{
				return this._ProagroComplementoGerenteTecnico.Entity;
			}
			set
			{
				TelroZa.Context.ProagroComplementoGerenteTecnico previousValue = this._ProagroComplementoGerenteTecnico.Entity;
				// Proceeds when the entity differs, or when nothing has been loaded yet. Assigning
				// null or the same entity to an unloaded reference therefore still marks it as
				// assigned.
				if (((previousValue != value) 
							|| (this._ProagroComplementoGerenteTecnico.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old partner is told. If the partner's
						// setter calls back into this one, it finds no previous value to unlink.
						this._ProagroComplementoGerenteTecnico.Entity = null;
						previousValue.ProagroAnaliseFinalSolicitacao = null;
					}
					this._ProagroComplementoGerenteTecnico.Entity = value;
					if ((value != null))
					{
						value.ProagroAnaliseFinalSolicitacao = this;
						// The key is written to the field directly, because the
						// IdProagroComplementoGerenteTecnico setter would throw now that the
						// reference holds a value. A partner with Id 42 makes this row's key 42;
						// assigning null resets it to 0.
						this._IdProagroComplementoGerenteTecnico = value.Id;
					}
					else
					{
						this._IdProagroComplementoGerenteTecnico = default(int);
					}
					this.SendPropertyChanged("ProagroComplementoGerenteTecnico");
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
		
		/// <summary>
		/// Runs when an anexo is added to ProagroAnaliseFinalSolicitacaoAnexos. The changing event
		/// on this row comes first, then the child's reference is pointed here.
		/// </summary>
		private void attach_ProagroAnaliseFinalSolicitacaoAnexos(ProagroAnaliseFinalSolicitacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.ProagroAnaliseFinalSolicitacao = this;
		}
		
		/// <summary>
		/// The mirror of the attach callback: removing an anexo from the set clears its reference
		/// to this row.
		/// </summary>
		private void detach_ProagroAnaliseFinalSolicitacaoAnexos(ProagroAnaliseFinalSolicitacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.ProagroAnaliseFinalSolicitacao = null;
		}

		private void attach_ProagroLaudoAssinados(ProagroLaudoAssinado entity)
		{
			this.SendPropertyChanging();
			entity.ProagroAnaliseFinalSolicitacao = this;
		}
		
		private void detach_ProagroLaudoAssinados(ProagroLaudoAssinado entity)
		{
			this.SendPropertyChanging();
			entity.ProagroAnaliseFinalSolicitacao = null;
		}

        #region Extensibility Method Definitions

        #region Hooks to Helper methods

        /// <summary>
        /// These partial methods have no body here, and a call to any of them without an
        /// implementation in another part of the class is removed. LINQ to SQL calls OnLoaded after
        /// building a row from a query and OnValidate during SubmitChanges, when they are
        /// implemented.
        /// </summary>
        partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();

		#endregion

		#region Hooks to Property methods

		/// <summary>
		/// Each Changing hook receives the incoming value before any field or event changes. Each
		/// Changed hook runs after PropertyChanged.
		/// </summary>
		partial void OnIdProagroComplementoGerenteTecnicoChanging(int value);
        partial void OnIdProagroComplementoGerenteTecnicoChanged();
        partial void OnParecerChanging(string value);
        partial void OnParecerChanged();
        partial void OnDataCriacaoChanging(System.DateTime value);
        partial void OnDataCriacaoChanged();
        partial void OnDataEnvioChanging(System.Nullable<System.DateTime> value);
        partial void OnDataEnvioChanged();

		#endregion

		#region Hooks to Relationship methods

		partial void OnProagroAnaliseFinalSolicitacaoAnexosChanging(EntitySet<TelroZa.Context.ProagroAnaliseFinalSolicitacaoAnexo> value);
		partial void OnProagroAnaliseFinalSolicitacaoAnexosChanged();
		partial void OnProagroLaudoAssinadosChanging(EntitySet<ProagroLaudoAssinado> value);
		partial void OnProagroLaudoAssinadosChanged();
		partial void OnProagroComplementoGerenteTecnicoChanging(TelroZa.Context.ProagroComplementoGerenteTecnico value);
		partial void OnProagroComplementoGerenteTecnicoChanged();

		#endregion

        #endregion
    }
}
#pragma warning restore 1591

/*
 * Maps one row of the dbo.TipoGarantia table to a LINQ to SQL entity with change notification.
 * Each column property raises PropertyChanging before storing a new value and PropertyChanged
 * after it, so a DataContext that subscribes can record the original state before the change. Two
 * EntitySet collections hold the child rows whose IdTipoGarantia matches this Id. Their attach and
 * detach callbacks set or clear each child's TipoGarantia back-reference as items enter or leave a
 * set, keeping both sides of the link in step.
 */
namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoGarantia")]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(TipoGarantiaMetadata))]
	public class TipoGarantia : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every changing notification; its property name is empty, so
		/// listeners learn only that something on this entity is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;

        private string _Descricao;

        private bool _Ativo;
		
		private bool _Excluido;

        private bool _SolicitarGrau;

        private int _Reforco;
		
		private bool _SolicitarTipoDeInstrumentoDeCredito;
		
		private bool _PermitirQualquerPortePatrimonialNaCapag;
		
		private int _AcaoDaGarantia;
		
		private EntitySet<AnexoNecessarioTipoGarantia> _AnexoNecessarioTipoGarantias;

        private EntitySet<Garantia> _Garantias;

		public TipoGarantia()
		{
			// The callbacks run whenever an item is added to or removed from a set, including
			// through Assign in the property setters.
			this._AnexoNecessarioTipoGarantias = new EntitySet<AnexoNecessarioTipoGarantia>(new Action<AnexoNecessarioTipoGarantia>(this.attach_AnexoNecessarioTipoGarantias), new Action<AnexoNecessarioTipoGarantia>(this.detach_AnexoNecessarioTipoGarantias));
            this._Garantias = new EntitySet<Garantia>(new Action<Garantia>(this.attach_Garantias), new Action<Garantia>(this.detach_Garantias));
		}
		
	    /// <summary>
	    /// IsDbGenerated with AutoSync.OnInsert means the database assigns Id and its value is read
	    /// back into _Id after an insert. UpdateCheck.Never on every column keeps them all out of
	    /// optimistic concurrency checks on update.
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
				// Events fire only on a real change: setting 5 when _Id is already 5 raises
				// nothing, so the entity is not marked as modified.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The mapping declares the column non-nullable and at most 200 characters, but the setter
		/// itself accepts null or longer strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Descricao", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string Descricao
		{
			get
			{
				return this._Descricao;
			}
			set
			{
				// String inequality compares content, so assigning an equal string from another
				// instance raises no events.
				if ((this._Descricao != value))
				{
					this.SendPropertyChanging();
                    this._Descricao = value;
					this.SendPropertyChanged("Descricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Ativo", DbType="Bit NOT NULL")]
		public bool Ativo
		{
			get
			{
				return this._Ativo;
			}
			set
			{
				if ((this._Ativo != value))
				{
					this.SendPropertyChanging();
                    this._Ativo = value;
					this.SendPropertyChanged("Ativo");
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage = "_Excluido", DbType = "Bit NOT NULL")]
        public bool Excluido
        {
            get
            {
                return this._Excluido;
            }
            set
            {
                if ((this._Excluido != value))
                {
                    this.SendPropertyChanging();
                    this._Excluido = value;
                    this.SendPropertyChanged("Excluido");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage = "_SolicitarGrau", DbType = "Bit NOT NULL")]
        public bool SolicitarGrau
        {
            get
            {
                return this._SolicitarGrau;
            }
            set
            {
                if ((this._SolicitarGrau != value))
                {
                    this.SendPropertyChanging();
                    this._SolicitarGrau = value;
                    this.SendPropertyChanged("SolicitarGrau");
                }
            }
        }
				
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage = "_Reforco", DbType = "Int NOT NULL")]
        public int Reforco
        {
            get
            {
                return this._Reforco;
            }
            set
            {
                if ((this._Reforco != value))
                {
                    this.SendPropertyChanging();
                    this._Reforco = value;
                    this.SendPropertyChanged("Reforco");
                }
            }
        }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AcaoDaGarantia", DbType="Int NOT NULL")]
		public int AcaoDaGarantia
		{
			get
			{
				return this._AcaoDaGarantia;
			}
			set
			{
				if ((this._AcaoDaGarantia != value))
				{
					this.SendPropertyChanging();
					this._AcaoDaGarantia = value;
					this.SendPropertyChanged("AcaoDaGarantia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_SolicitarTipoDeInstrumentoDeCredito", DbType="Bit NOT NULL")]
		public bool SolicitarTipoDeInstrumentoDeCredito
		{
			get
			{
				return this._SolicitarTipoDeInstrumentoDeCredito;
			}
			set
			{
				if ((this._SolicitarTipoDeInstrumentoDeCredito != value))
				{
					this.SendPropertyChanging();
					this._SolicitarTipoDeInstrumentoDeCredito = value;
					this.SendPropertyChanged("SolicitarTipoDeInstrumentoDeCredito");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PermitirQualquerPortePatrimonialNaCapag", DbType="Bit NOT NULL")]
		public bool PermitirQualquerPortePatrimonialNaCapag
		{
			get
			{
				return this._PermitirQualquerPortePatrimonialNaCapag;
			}
			set
			{
				if ((this._PermitirQualquerPortePatrimonialNaCapag != value))
				{
					this.SendPropertyChanging();
					this._PermitirQualquerPortePatrimonialNaCapag = value;
					this.SendPropertyChanged("PermitirQualquerPortePatrimonialNaCapag");
				}
			}
		}
		
		/// <summary>
		/// Links this Id to AnexoNecessarioTipoGarantia.IdTipoGarantia as a one-to-many relation.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoGarantia_AnexoNecessarioTipoGarantia", Storage="_AnexoNecessarioTipoGarantias", ThisKey="Id", OtherKey="IdTipoGarantia")]
		public EntitySet<AnexoNecessarioTipoGarantia> AnexoNecessarioTipoGarantias
		{
			get
			{
				return this._AnexoNecessarioTipoGarantias;
			}
			set
			{
				// Assign replaces the set's contents; each removed and added item goes through the
				// detach and attach callbacks.
				this._AnexoNecessarioTipoGarantias.Assign(value);
			}
		}

        /// <summary>
        /// Links this Id to Garantia.IdTipoGarantia; Assign below behaves as for the other set.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoGarantia_Garantia", Storage="_Garantias", ThisKey="Id", OtherKey="IdTipoGarantia")]
        public EntitySet<Garantia> Garantias
        {
            get
            {
                return this._Garantias;
            }
            set
            {
                this._Garantias.Assign(value);
            }
        }

		/// <summary>
		/// The change tracker listens here to snapshot original values before the first
		/// modification.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
        public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so that a subclass can change or extend how notifications are raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// Raising only when a handler is attached lets a detached entity, with no subscribers,
			// change silently.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object carries the specific property name, unlike the shared one used
				// for changing.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_AnexoNecessarioTipoGarantias(AnexoNecessarioTipoGarantia entity)
		{
			// Notifies before the link changes, so this entity is recorded as modified before the
			// child's reference moves.
			this.SendPropertyChanging();
			// Points the child at this entity, completing the relation from its side when it joins
			// the set.
			entity.TipoGarantia = this;
		}
		
		private void detach_AnexoNecessarioTipoGarantias(AnexoNecessarioTipoGarantia entity)
		{
			this.SendPropertyChanging();
			// Clears the child's back-reference when it leaves the set.
			entity.TipoGarantia = null;
		}

        private void attach_Garantias(Garantia entity)
        {
            this.SendPropertyChanging();
            // Same pattern as the attachment set: the added Garantia now refers back to this
            // entity.
            entity.TipoGarantia = this;
        }

        private void detach_Garantias(Garantia entity)
        {
            this.SendPropertyChanging();
            // A removed Garantia loses its reference to this entity.
            entity.TipoGarantia = null;
        }
    }
}

/*
 * Maps one row of dbo.TermoDeQuitacao into a LINQ to SQL entity that links a Proposta, a
 * Beneficiario, a Colaborador and a DividaLiquidada, carries two dates, a free-text
 * Particularidade and a Tipo code, and owns a set of Registro rows. Column setters follow one
 * sequence: skip equal values, run the partial Changing hook, raise PropertyChanging, write the
 * field, raise PropertyChanged, run the Changed hook. Each foreign-key column is paired with an
 * EntityRef, and the reference setters keep both sides of the link and the key field in step. A
 * second constructor builds an unsaved term from a Proposta.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TermoDeQuitacao")]
	public partial class TermoDeQuitacao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging event; its empty name means no specific property is
		/// reported.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdProposta;
		
		private int _IdBeneficiario;
		
		private int _IdDividaLiquidada;
		
		private int _IdColaborador;
		
		private System.DateTime _Data;
		
		private System.Nullable<System.DateTime> _DataDeImpressao;
		
		private string _Particularidade;

        int _Tipo;

		/// <summary>
		/// Child Registro rows. The set calls attach_Registros and detach_Registros as items are
		/// added or removed, which keeps each child's back-reference pointing here.
		/// </summary>
		private EntitySet<Registro> _Registros;
		
		private EntityRef<Beneficiario> _Beneficiario;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<DividaLiquidada> _DividaLiquidada;
		
		private EntityRef<Proposta> _Proposta;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdPropostaChanging(int value);
    partial void OnIdPropostaChanged();
    partial void OnIdBeneficiarioChanging(int value);
    partial void OnIdBeneficiarioChanged();
    partial void OnIdDividaLiquidadaChanging(int value);
    partial void OnIdDividaLiquidadaChanged();
    partial void OnIdColaboradorChanging(int value);
    partial void OnIdColaboradorChanged();
    partial void OnDataChanging(System.DateTime value);
    partial void OnDataChanged();
    partial void OnDataDeImpressaoChanging(System.Nullable<System.DateTime> value);
    partial void OnDataDeImpressaoChanged();
    partial void OnParticularidadeChanging(string value);
    partial void OnParticularidadeChanged();
    partial void OnTipoChanging(int value);
    partial void OnTipoChanged();
    #endregion

		/// <summary>
		/// Builds the Registros set with its callbacks and leaves all four references empty and
		/// unloaded, so the foreign-key setters accept direct key writes until a reference is
		/// assigned.
		/// </summary>
		public TermoDeQuitacao()
		{
			this._Registros = new EntitySet<Registro>(new Action<Registro>(this.attach_Registros), new Action<Registro>(this.detach_Registros));
			this._Beneficiario = default(EntityRef<Beneficiario>);
			this._Colaborador = default(EntityRef<Colaborador>);
			this._DividaLiquidada = default(EntityRef<DividaLiquidada>);
			this._Proposta = default(EntityRef<Proposta>);
			OnCreated();
		}

		/// <summary>
		/// IdProposta is both the whole primary key and the foreign key to Proposta, so at most one
		/// term exists per proposal. It is also the key that Registro rows point at through
		/// IdTermoDeQuitacao.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProposta", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				if ((this._IdProposta != value))
				{
					// Guard shared by all four foreign-key setters: after the matching reference
					// is loaded or assigned, change the reference instead, otherwise key and
					// reference would disagree.
					if (this._Proposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPropostaChanging(value);
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
					this.OnIdPropostaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBeneficiario", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdBeneficiario
		{
			get
			{
				return this._IdBeneficiario;
			}
			set
			{
				if ((this._IdBeneficiario != value))
				{
					if (this._Beneficiario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdBeneficiarioChanging(value);
					this.SendPropertyChanging();
					this._IdBeneficiario = value;
					this.SendPropertyChanged("IdBeneficiario");
					this.OnIdBeneficiarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDividaLiquidada", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdDividaLiquidada
		{
			get
			{
				return this._IdDividaLiquidada;
			}
			set
			{
				if ((this._IdDividaLiquidada != value))
				{
					if (this._DividaLiquidada.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdDividaLiquidadaChanging(value);
					this.SendPropertyChanging();
					this._IdDividaLiquidada = value;
					this.SendPropertyChanged("IdDividaLiquidada");
					this.OnIdDividaLiquidadaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaborador", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdColaborador
		{
			get
			{
				return this._IdColaborador;
			}
			set
			{
				if ((this._IdColaborador != value))
				{
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdColaboradorChanging(value);
					this.SendPropertyChanging();
					this._IdColaborador = value;
					this.SendPropertyChanged("IdColaborador");
					this.OnIdColaboradorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.OnDataChanging(value);
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
					this.OnDataChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDeImpressao", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataDeImpressao
		{
			get
			{
				return this._DataDeImpressao;
			}
			set
			{
				// The lifted != on the nullable value treats two nulls as equal, so clearing an
				// already empty date raises no events.
				if ((this._DataDeImpressao != value))
				{
					this.OnDataDeImpressaoChanging(value);
					this.SendPropertyChanging();
					this._DataDeImpressao = value;
					this.SendPropertyChanged("DataDeImpressao");
					this.OnDataDeImpressaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Particularidade", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Particularidade
		{
			get
			{
				return this._Particularidade;
			}
			set
			{
				if ((this._Particularidade != value))
				{
					this.OnParticularidadeChanging(value);
					this.SendPropertyChanging();
					this._Particularidade = value;
					this.SendPropertyChanged("Particularidade");
					this.OnParticularidadeChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tipo", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int Tipo
        {
            get
            {
                return this._Tipo;
            }
            set
            {
                if ((this._Tipo != value))
                {
                    this.OnTipoChanging(value);
                    this.SendPropertyChanging();
                    this._Tipo = value;
                    this.SendPropertyChanged("Tipo");
                    this.OnTipoChanged();
                }
            }
        }
		
		/// <summary>
		/// One-to-many link keyed on IdProposta rather than on a separate id. Assigning a
		/// collection goes through Assign, so the same EntitySet instance is kept and only its
		/// contents change.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TermoDeQuitacao_Registro", Storage="_Registros", ThisKey="IdProposta", OtherKey="IdTermoDeQuitacao")]
		public EntitySet<Registro> Registros
		{
			get
			{
				return this._Registros;
			}
			set
			{
				this._Registros.Assign(value);
			}
		}
		
		/// <summary>
		/// Changing the Beneficiario moves this term from the old beneficiary's TermoDeQuitacaos to
		/// the new one's and copies the new Id into _IdBeneficiario; setting null resets the key to
		/// 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Beneficiario_TermoDeQuitacao", Storage="_Beneficiario", ThisKey="IdBeneficiario", OtherKey="Id", IsForeignKey=true)]
		public Beneficiario Beneficiario
		{
			get
			{
				return this._Beneficiario.Entity;
			}
			set
			{
				Beneficiario previousValue = this._Beneficiario.Entity;
				if (((previousValue != value) 
							|| (this._Beneficiario.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the entity before Remove means a re-entry into this setter
						// during that call sees no previous beneficiary to detach.
						this._Beneficiario.Entity = null;
						previousValue.TermoDeQuitacaos.Remove(this);
					}
					this._Beneficiario.Entity = value;
					if ((value != null))
					{
						value.TermoDeQuitacaos.Add(this);
						this._IdBeneficiario = value.Id;
					}
					else
					{
						this._IdBeneficiario = default(int);
					}
					this.SendPropertyChanged("Beneficiario");
				}
			}
		}
		
		/// <summary>
		/// Unlike the other references, the key matched on the Colaborador side is IdUsuario rather
		/// than Id, and that value is what lands in _IdColaborador.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_TermoDeQuitacao", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador
		{
			get
			{
				return this._Colaborador.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador.Entity = null;
						previousValue.TermoDeQuitacaos.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.TermoDeQuitacaos.Add(this);
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						this._IdColaborador = default(int);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DividaLiquidada_TermoDeQuitacao", Storage="_DividaLiquidada", ThisKey="IdDividaLiquidada", OtherKey="Id", IsForeignKey=true)]
		public DividaLiquidada DividaLiquidada
		{
			get
			{
				return this._DividaLiquidada.Entity;
			}
			set
			{
				DividaLiquidada previousValue = this._DividaLiquidada.Entity;
				if (((previousValue != value) 
							|| (this._DividaLiquidada.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DividaLiquidada.Entity = null;
						previousValue.TermoDeQuitacaos.Remove(this);
					}
					this._DividaLiquidada.Entity = value;
					if ((value != null))
					{
						value.TermoDeQuitacaos.Add(this);
						this._IdDividaLiquidada = value.Id;
					}
					else
					{
						this._IdDividaLiquidada = default(int);
					}
					this.SendPropertyChanged("DividaLiquidada");
				}
			}
		}
		
		/// <summary>
		/// One-to-one link: the Proposta side holds a single TermoDeQuitacao reference rather than
		/// a collection. The old proposal's reference is cleared and the new one's is set to this
		/// instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_TermoDeQuitacao", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Proposta.Entity = null;
						previousValue.TermoDeQuitacao = null;
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.TermoDeQuitacao = this;
						// Writing _IdProposta here also changes this row's primary key and the key
						// that Registro rows join on.
						this._IdProposta = value.Id;
					}
					else
					{
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before a field changes so a listener can capture the old state; does nothing when
		/// nobody has subscribed.
		/// </summary>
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
		
		/// <summary>
		/// Called by the Registros set when a Registro is added. It signals a pending change on
		/// this term, then points the child back at it.
		/// </summary>
		private void attach_Registros(Registro entity)
		{
			this.SendPropertyChanging();
			entity.TermoDeQuitacao = this;
		}
		
		/// <summary>
		/// Counterpart for removal: the child's TermoDeQuitacao is set to null so it no longer
		/// refers to this term.
		/// </summary>
		private void detach_Registros(Registro entity)
		{
			this.SendPropertyChanging();
			entity.TermoDeQuitacao = ((TermoDeQuitacao)(null));
		}

        /// <summary>
        /// Builds a new, unsaved term from a Proposta. It does not chain to the parameterless
        /// constructor, so OnCreated is not run and Registros is created at the end instead.
        /// Colaborador, Data and Tipo keep their defaults. A null proposta or a null Associado
        /// throws NullReferenceException.
        /// </summary>
        public TermoDeQuitacao(Proposta proposta)
        {
            // Goes through the setter, which accepts the write because _Proposta is still
            // unassigned; the Proposta reference itself stays empty.
            IdProposta = proposta.Id;
            // Wrapping a new Beneficiario straight into an EntityRef skips the Beneficiario
            // setter, so _IdBeneficiario keeps 0 and the object's TermoDeQuitacaos is not updated.
            // The reference now counts as assigned, so setting IdBeneficiario to another value
            // afterward throws.
            _Beneficiario = new EntityRef<Beneficiario>(new Beneficiario() { Nome = proposta.Associado.Nome, Documento = proposta.Associado.Documento});

            // The null-conditional test passes only when AnaliseCelulaDigitacao exists and
            // VencimentoCedulaSiac has a value; otherwise _DividaLiquidada stays empty and
            // IdDividaLiquidada stays 0.
            if (proposta.AnaliseCelulaDigitacao?.VencimentoCedulaSiac != null)
            {
                _DividaLiquidada = new EntityRef<DividaLiquidada>(new DividaLiquidada()
                {
                    NumeroDoTitulo = proposta.AnaliseCelulaDigitacao.NumeroCedulaSiac,
                    DataDeVencimento = proposta.AnaliseCelulaDigitacao.VencimentoCedulaSiac.Value,                    
                });
            }
            // Created with the same callbacks as in the parameterless constructor, so adding a
            // Registro still sets its back-reference.
            _Registros = new EntitySet<Registro>(new Action<Registro>(this.attach_Registros), new Action<Registro>(this.detach_Registros));
        }
	}
}
#pragma warning restore 1591

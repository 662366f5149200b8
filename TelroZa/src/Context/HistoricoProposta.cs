/*
 * Maps one row of the dbo.HistoricoProposta table for LINQ to SQL and keeps the in-memory object
 * graph consistent with it. Each column property raises PropertyChanging before and
 * PropertyChanged after a real change, which lets a DataContext track edits. Eight child
 * EntitySets are joined on Id = IdHistoricoProposta, and their attach/detach handlers set or clear
 * each child's back-reference. The Proposta reference keeps the IdProposta key and the parent's
 * HistoricoPropostas collection in step. Once Proposta is loaded or assigned, the key can only
 * change by assigning Proposta; setting IdProposta to a different value then throws.
 */
namespace TelroZa.Context {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoProposta")]
	public class HistoricoProposta : TelroZa.Context.Interfaces.IAssociacaoComHistoricoDeCapacidade, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// Database identity value; it stays 0 on a new object until an insert fills it in.
		/// </summary>
		private int _Id;

		private string _DescricaoTipoEmprestimo;

		private decimal _Valor;

		private string _DescricaoTipoCultura;

		private int _Versao;

		private decimal _QuantidadeUnidadeMedida;

		private bool _TemOcorrenciaSerasa;

		private string _JustificativaSerasa;

		private System.Nullable<System.DateTime> _DataEnviadoAnalisaTecnica;

		private int _IdProposta;

		private System.DateTime _DataCriacao;

		private string _Parecer;

		/// <summary>
		/// Each EntitySet below holds the child rows whose IdHistoricoProposta equals this row's
		/// Id.
		/// </summary>
		private EntitySet<AnaliseSureg> _AnaliseSuregs;
		
		private EntitySet<AnaliseTecnica> _AnaliseTecnicas;

		private EntitySet<CapacidadeDePagamento> _CapacidadeDePagamentos;
		
		private EntitySet<HistoricoAnaliseSureg> _HistoricoAnaliseSuregs;

		private EntitySet<HistoricoAnaliseTecnica> _HistoricoAnaliseTecnicas;

		private EntitySet<HistoricoCapacidadeDePagamento> _HistoricoCapacidadeDePagamentos;
		
		private EntitySet<HistoricoGarantia> _HistoricoGarantias;
		
		private EntitySet<HistoricoPropostaAnexo> _HistoricoPropostaAnexos;

		/// <summary>
		/// A default EntityRef has no entity and reports HasLoadedOrAssignedValue false, which is
		/// what lets IdProposta be set directly.
		/// </summary>
		private EntityRef<Proposta> _Proposta;

		/// <summary>
		/// Wiring each set to its attach/detach pair means adding a child to a set points the child
		/// back at this row, and removing it clears that link.
		/// </summary>
		public HistoricoProposta()
		{
			this._AnaliseSuregs = new EntitySet<AnaliseSureg>(new Action<AnaliseSureg>(this.attach_AnaliseSuregs), new Action<AnaliseSureg>(this.detach_AnaliseSuregs));
			this._AnaliseTecnicas = new EntitySet<AnaliseTecnica>(new Action<AnaliseTecnica>(this.attach_AnaliseTecnicas), new Action<AnaliseTecnica>(this.detach_AnaliseTecnicas));
			this._CapacidadeDePagamentos = new EntitySet<CapacidadeDePagamento>(new Action<CapacidadeDePagamento>(this.attach_CapacidadeDePagamentos), new Action<CapacidadeDePagamento>(this.detach_CapacidadeDePagamentos));
			this._HistoricoAnaliseSuregs = new EntitySet<HistoricoAnaliseSureg>(new Action<HistoricoAnaliseSureg>(this.attach_HistoricoAnaliseSuregs), new Action<HistoricoAnaliseSureg>(this.detach_HistoricoAnaliseSuregs));
			this._HistoricoAnaliseTecnicas = new EntitySet<HistoricoAnaliseTecnica>(new Action<HistoricoAnaliseTecnica>(this.attach_HistoricoAnaliseTecnicas), new Action<HistoricoAnaliseTecnica>(this.detach_HistoricoAnaliseTecnicas));
			this._HistoricoCapacidadeDePagamentos = new EntitySet<HistoricoCapacidadeDePagamento>(new Action<HistoricoCapacidadeDePagamento>(this.attach_HistoricoCapacidadeDePagamentos), new Action<HistoricoCapacidadeDePagamento>(this.detach_HistoricoCapacidadeDePagamentos));
			this._HistoricoGarantias = new EntitySet<HistoricoGarantia>(new Action<HistoricoGarantia>(this.attach_HistoricoGarantias), new Action<HistoricoGarantia>(this.detach_HistoricoGarantias));
			this._HistoricoPropostaAnexos = new EntitySet<HistoricoPropostaAnexo>(new Action<HistoricoPropostaAnexo>(this.attach_HistoricoPropostaAnexos), new Action<HistoricoPropostaAnexo>(this.detach_HistoricoPropostaAnexos));
			this._Proposta = default(EntityRef<Proposta>);
		}
		
		/// <summary>
		/// AutoSync.OnInsert copies the generated identity back into Id after insert.
		/// UpdateCheck.Never on this and every other column keeps all of them out of the
		/// concurrency check on update.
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
				// The equality guard means assigning the current value raises no events, so the
				// row is not marked as changed.
				if ((this._Id != value))
				{
					// Changing is raised before the field is written so a listener can still read
					// the old value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false with NOT NULL: this text must be set before the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescricaoTipoEmprestimo", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DescricaoTipoEmprestimo
		{
			get
			{
				return this._DescricaoTipoEmprestimo;
			}
			set
			{
				if ((this._DescricaoTipoEmprestimo != value))
				{
					this.SendPropertyChanging();
					this._DescricaoTipoEmprestimo = value;
					this.SendPropertyChanged("DescricaoTipoEmprestimo");
				}
			}
		}

		/// <summary>
		/// The column keeps only two decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Valor", DbType="Decimal(18,2) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal Valor
		{
			get
			{
				return this._Valor;
			}
			set
			{
				if ((this._Valor != value))
				{
					this.SendPropertyChanging();
					this._Valor = value;
					this.SendPropertyChanged("Valor");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescricaoTipoCultura", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DescricaoTipoCultura
		{
			get
			{
				return this._DescricaoTipoCultura;
			}
			set
			{
				if ((this._DescricaoTipoCultura != value))
				{
					this.SendPropertyChanging();
					this._DescricaoTipoCultura = value;
					this.SendPropertyChanged("DescricaoTipoCultura");
				}
			}
		}

		/// <summary>
		/// Plain integer column; nothing here assigns or increments it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Versao", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Versao
		{
			get
			{
				return this._Versao;
			}
			set
			{
				if ((this._Versao != value))
				{
					this.SendPropertyChanging();
					this._Versao = value;
					this.SendPropertyChanged("Versao");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantidadeUnidadeMedida", DbType="Decimal(18,2) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal QuantidadeUnidadeMedida
		{
			get
			{
				return this._QuantidadeUnidadeMedida;
			}
			set
			{
				if ((this._QuantidadeUnidadeMedida != value))
				{
					this.SendPropertyChanging();
					this._QuantidadeUnidadeMedida = value;
					this.SendPropertyChanged("QuantidadeUnidadeMedida");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TemOcorrenciaSerasa", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TemOcorrenciaSerasa
		{
			get
			{
				return this._TemOcorrenciaSerasa;
			}
			set
			{
				if ((this._TemOcorrenciaSerasa != value))
				{
					this.SendPropertyChanging();
					this._TemOcorrenciaSerasa = value;
					this.SendPropertyChanged("TemOcorrenciaSerasa");
				}
			}
		}

		/// <summary>
		/// Unlike the two description columns, this one has no CanBeNull=false, so null is a valid
		/// value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JustificativaSerasa", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string JustificativaSerasa
		{
			get
			{
				return this._JustificativaSerasa;
			}
			set
			{
				if ((this._JustificativaSerasa != value))
				{
					this.SendPropertyChanging();
					this._JustificativaSerasa = value;
					this.SendPropertyChanged("JustificativaSerasa");
				}
			}
		}

		/// <summary>
		/// The Nullable comparison counts null to a date, and a date to null, as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataEnviadoAnalisaTecnica", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataEnviadoAnalisaTecnica
		{
			get
			{
				return this._DataEnviadoAnalisaTecnica;
			}
			set
			{
				if ((this._DataEnviadoAnalisaTecnica != value))
				{
					this.SendPropertyChanging();
					this._DataEnviadoAnalisaTecnica = value;
					this.SendPropertyChanged("DataEnviadoAnalisaTecnica");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to Proposta.Id, mirrored by the Proposta property below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProposta", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// The key cannot be changed once the reference is set, because the key and the
					// reference would then disagree. For example, after Proposta is assigned a
					// parent whose Id is 5, IdProposta = 7 throws. IdProposta = 5 does not throw,
					// because the equality guard skips the whole block.
					if (this._Proposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
				}
			}
		}
		
		/// <summary>
		/// DateTime is not nullable, so an unset value is DateTime.MinValue, which lies below the
		/// lower bound of the SQL datetime type.
		/// </summary>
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
					this.SendPropertyChanging();
					this._DataCriacao = value;
					this.SendPropertyChanged("DataCriacao");
				}
			}
		}

		/// <summary>
		/// Nullable VarChar(MAX) text, like JustificativaSerasa.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Parecer = value;
					this.SendPropertyChanged("Parecer");
				}
			}
		}

		/// <summary>
		/// The setter replaces the set's contents through Assign, so the attach/detach handlers run
		/// for the entities that are added and removed. The same holds for every collection
		/// property below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_AnaliseSureg", Storage="_AnaliseSuregs", ThisKey="Id", OtherKey="IdHistoricoProposta")]
		public EntitySet<AnaliseSureg> AnaliseSuregs
		{
			get
			{
				return this._AnaliseSuregs;
			}
			set
			{
				this._AnaliseSuregs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_AnaliseTecnica", Storage="_AnaliseTecnicas", ThisKey="Id", OtherKey="IdHistoricoProposta")]
		public EntitySet<AnaliseTecnica> AnaliseTecnicas
		{
			get
			{
				return this._AnaliseTecnicas;
			}
			set
			{
				this._AnaliseTecnicas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_CapacidadeDePagamento", Storage="_CapacidadeDePagamentos", ThisKey="Id", OtherKey="IdHistoricoProposta")]
		public EntitySet<CapacidadeDePagamento> CapacidadeDePagamentos
		{
			get
			{
				return this._CapacidadeDePagamentos;
			}
			set
			{
				this._CapacidadeDePagamentos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_HistoricoAnaliseSureg", Storage="_HistoricoAnaliseSuregs", ThisKey="Id", OtherKey="IdHistoricoProposta")]
		public EntitySet<HistoricoAnaliseSureg> HistoricoAnaliseSuregs
		{
			get
			{
				return this._HistoricoAnaliseSuregs;
			}
			set
			{
				this._HistoricoAnaliseSuregs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_HistoricoAnaliseTecnica", Storage="_HistoricoAnaliseTecnicas", ThisKey="Id", OtherKey="IdHistoricoProposta")]
		public EntitySet<HistoricoAnaliseTecnica> HistoricoAnaliseTecnicas
		{
			get
			{
				return this._HistoricoAnaliseTecnicas;
			}
			set
			{
				this._HistoricoAnaliseTecnicas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_HistoricoCapacidadeDePagamento", Storage="_HistoricoCapacidadeDePagamentos", ThisKey="Id", OtherKey="IdHistoricoProposta")]
		public EntitySet<HistoricoCapacidadeDePagamento> HistoricoCapacidadeDePagamentos
		{
			get
			{
				return this._HistoricoCapacidadeDePagamentos;
			}
			set
			{
				this._HistoricoCapacidadeDePagamentos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_HistoricoGarantia", Storage="_HistoricoGarantias", ThisKey="Id", OtherKey="IdHistoricoProposta")]
		public EntitySet<HistoricoGarantia> HistoricoGarantias
		{
			get
			{
				return this._HistoricoGarantias;
			}
			set
			{
				this._HistoricoGarantias.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_HistoricoPropostaAnexo", Storage="_HistoricoPropostaAnexos", ThisKey="Id", OtherKey="IdHistoricoProposta")]
		public EntitySet<HistoricoPropostaAnexo> HistoricoPropostaAnexos
		{
			get
			{
				return this._HistoricoPropostaAnexos;
			}
			set
			{
				this._HistoricoPropostaAnexos.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the holder of the key, IdProposta, which points at
		/// Proposta.Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_HistoricoProposta", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				// The previous parent is captured before anything changes so it can be unlinked
				// afterwards.
				Proposta previousValue = this._Proposta.Entity;
				// The second condition lets a first assignment still run when the new value equals
				// the current one, for example null on a fresh object, and mark the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove so that any call back into this setter
						// with null finds no change and stops, instead of recursing.
						this._Proposta.Entity = null;
						previousValue.HistoricoPropostas.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						// Entity is already set to value here, so a call back into this setter
						// with the same parent from the parent's Add is a no-op.
						value.HistoricoPropostas.Add(this);
						// The key is written straight to the field, bypassing the IdProposta
						// setter and the exception it would throw now that a reference is
						// assigned.
						this._IdProposta = value.Id;
					}
					else
					{
						// With no parent, the key falls back to 0.
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// One shared, static args instance is reused for every changing notification instead of
		/// allocating one per call.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this event carries the name of the property that changed, so
		/// a new args object is built for each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#region Attachment handlers
		/// <summary>
		/// Runs when an entity is added to AnaliseSuregs. It raises Changing on this row first,
		/// then points the child at this row.
		/// </summary>
		private void attach_AnaliseSuregs(AnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = this;
		}
		
		/// <summary>
		/// Runs on removal from AnaliseSuregs and clears the child's reference to this row.
		/// </summary>
		private void detach_AnaliseSuregs(AnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = null;
		}
		
		/// <summary>
		/// The remaining handler pairs repeat the same pattern for their own sets: attach sets the
		/// child's HistoricoProposta to this row, and detach sets it to null.
		/// </summary>
		private void attach_AnaliseTecnicas(AnaliseTecnica entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = this;
		}
		
		private void detach_AnaliseTecnicas(AnaliseTecnica entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = null;
		}
		
		private void attach_CapacidadeDePagamentos(CapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = this;
		}
		
		private void detach_CapacidadeDePagamentos(CapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = null;
		}
		
		private void attach_HistoricoAnaliseSuregs(HistoricoAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = this;
		}
		
		private void detach_HistoricoAnaliseSuregs(HistoricoAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = null;
		}
		
		private void attach_HistoricoAnaliseTecnicas(HistoricoAnaliseTecnica entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = this;
		}
		
		private void detach_HistoricoAnaliseTecnicas(HistoricoAnaliseTecnica entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = null;
		}
		
		private void attach_HistoricoCapacidadeDePagamentos(HistoricoCapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = this;
		}
		
		private void detach_HistoricoCapacidadeDePagamentos(HistoricoCapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = null;
		}
		
		private void attach_HistoricoGarantias(HistoricoGarantia entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = this;
		}
		
		private void detach_HistoricoGarantias(HistoricoGarantia entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = null;
		}
		
		private void attach_HistoricoPropostaAnexos(HistoricoPropostaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = this;
		}
		
		/// <summary>
		/// Last detach handler. Each one raises Changing before touching the child, like its attach
		/// partner.
		/// </summary>
		private void detach_HistoricoPropostaAnexos(HistoricoPropostaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoProposta = null;
		}

		#endregion
		/// <summary>
		/// Static and shared by all instances. It is only read, never replaced, by
		/// SendPropertyChanging.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}

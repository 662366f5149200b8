namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoCapacidadeDePagamento")]
	public partial class HistoricoCapacidadeDePagamento : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Maps one row of dbo.HistoricoCapacidadeDePagamento. Every column uses UpdateCheck.Never,
		/// so updates are not guarded by comparing old values, and the last write to a row wins.
		/// The shared args carry an empty property name because the change tracker only needs to
		/// know that some member is about to change. One static instance avoids an allocation on
		/// every set.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdCapacidadeDePagamento;
		
		private decimal _TaxaDeJurosMensal;
		
		private int _Periodo;
		
		private decimal _FaturamentoMedioMensal;
		
		private decimal _BacenCusteio;
		
		private decimal _BacenTotal;
		
		private decimal _BacenAcimaDe360Dias;
		
		private decimal _ValorADesconsiderarDoBacen;
		
		private string _MotivoDoValorADesconsiderarDoBacen;
		
		private decimal _ReceitaTotalAgropecuaria;
		
		private decimal _CustoDeProducao;
		
		private decimal _ManutencaoFamiliar;
		
		private decimal _Arrendamento;
		
		private decimal _PatrimonioDoProponente;
		
		private decimal _PatrimonioDoAvalista;
		
		private bool _ConsiderarEncargos;
		
		private decimal _PorcentagemDeEncargos;
		
		private int _Versao;
		
		private int _VersaoDaProposta;
		
		private int _VersaoDaSureg;
		
		private string _Html;
		
		private System.Nullable<int> _IdProposta;
		
		private System.Nullable<int> _IdAnaliseSureg;
		
		private System.Nullable<int> _IdHistoricoProposta;
		
		private System.Nullable<int> _IdHistoricoAnaliseSureg;

		private EntityRef<AnaliseSureg> _AnaliseSureg;

		private EntityRef<CapacidadeDePagamento> _CapacidadeDePagamento;

		private EntityRef<HistoricoAnaliseSureg> _HistoricoAnaliseSureg;

		private EntityRef<HistoricoProposta> _HistoricoProposta;

		private EntityRef<Proposta> _Proposta;

		#region Extensibility Method Definitions
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdCapacidadeDePagamentoChanging(int value);
		partial void OnIdCapacidadeDePagamentoChanged();
		partial void OnTaxaDeJurosMensalChanging(decimal value);
		partial void OnTaxaDeJurosMensalChanged();
		partial void OnPeriodoChanging(int value);
		partial void OnPeriodoChanged();
		partial void OnFaturamentoMedioMensalChanging(decimal value);
		partial void OnFaturamentoMedioMensalChanged();
		partial void OnBacenCusteioChanging(decimal value);
		partial void OnBacenCusteioChanged();
		partial void OnBacenTotalChanging(decimal value);
		partial void OnBacenTotalChanged();
		partial void OnBacenAcimaDe360DiasChanging(decimal value);
		partial void OnBacenAcimaDe360DiasChanged();
		partial void OnValorADesconsiderarDoBacenChanging(decimal value);
		partial void OnValorADesconsiderarDoBacenChanged();
		partial void OnMotivoDoValorADesconsiderarDoBacenChanging(string value);
		partial void OnMotivoDoValorADesconsiderarDoBacenChanged();
		partial void OnReceitaTotalAgropecuariaChanging(decimal value);
		partial void OnReceitaTotalAgropecuariaChanged();
		partial void OnCustoDeProducaoChanging(decimal value);
		partial void OnCustoDeProducaoChanged();
		partial void OnManutencaoFamiliarChanging(decimal value);
		partial void OnManutencaoFamiliarChanged();
		partial void OnArrendamentoChanging(decimal value);
		partial void OnArrendamentoChanged();
		partial void OnPatrimonioDoProponenteChanging(decimal value);
		partial void OnPatrimonioDoProponenteChanged();
		partial void OnPatrimonioDoAvalistaChanging(decimal value);
		partial void OnPatrimonioDoAvalistaChanged();
		partial void OnConsiderarEncargosChanging(bool value);
		partial void OnConsiderarEncargosChanged();
		partial void OnPorcentagemDeEncargosChanging(decimal value);
		partial void OnPorcentagemDeEncargosChanged();
		partial void OnVersaoChanging(int value);
		partial void OnVersaoChanged();
		partial void OnVersaoDaPropostaChanging(int value);
		partial void OnVersaoDaPropostaChanged();
		partial void OnVersaoDaSuregChanging(int value);
		partial void OnVersaoDaSuregChanged();
		partial void OnHtmlChanging(string value);
		partial void OnHtmlChanged();
		partial void OnIdPropostaChanging(System.Nullable<int> value);
		partial void OnIdPropostaChanged();
		partial void OnIdAnaliseSuregChanging(System.Nullable<int> value);
		partial void OnIdAnaliseSuregChanged();
		partial void OnIdHistoricoPropostaChanging(System.Nullable<int> value);
		partial void OnIdHistoricoPropostaChanged();
		partial void OnIdHistoricoAnaliseSuregChanging(System.Nullable<int> value);
		partial void OnIdHistoricoAnaliseSuregChanged();
		#endregion

		/// <summary>
		/// A default EntityRef holds no entity and reports nothing loaded or assigned. Until an
		/// association is read or assigned, its foreign-key id can be set directly.
		/// </summary>
		public HistoricoCapacidadeDePagamento()
		{
			this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
			this._CapacidadeDePagamento = default(EntityRef<CapacidadeDePagamento>);
			this._HistoricoAnaliseSureg = default(EntityRef<HistoricoAnaliseSureg>);
			this._HistoricoProposta = default(EntityRef<HistoricoProposta>);
			this._Proposta = default(EntityRef<Proposta>);
		}
		/// <summary>
		/// Identity key. It is left out of the INSERT and read back afterwards through
		/// AutoSync.OnInsert, so a value set on a new object before submit is replaced.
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
				// Setting the current value again raises no events and calls no hooks, so the
				// tracker never sees a change for it.
				if ((this._Id != value))
				{
					// The hook runs before any notification, so an implementation that throws
					// stops the value before anything is reported. A hook with no body elsewhere
					// in the partial class does nothing.
					this.OnIdChanging(value);
					// PropertyChanging must fire before the field is written so the tracker can
					// copy the original value. Moving it after the assignment would hand the
					// tracker the new value as the old one.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdCapacidadeDePagamento", DbType="Int NOT NULL")]
		public int IdCapacidadeDePagamento
		{
			get
			{
				return this._IdCapacidadeDePagamento;
			}
			set
			{
				if ((this._IdCapacidadeDePagamento != value))
				{
					// Once the CapacidadeDePagamento reference is loaded or assigned, the id
					// follows that object, and changing it here would make the two disagree, so
					// this throws. Change the association property instead, which rewrites the key
					// itself.
					if (this._CapacidadeDePagamento.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCapacidadeDePagamentoChanging(value);
					this.SendPropertyChanging();
					this._IdCapacidadeDePagamento = value;
					this.SendPropertyChanged("IdCapacidadeDePagamento");
					this.OnIdCapacidadeDePagamentoChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) keeps only two decimal places. A monthly rate entered as 1.275 cannot come
		/// back as 1.275.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TaxaDeJurosMensal", DbType="Decimal(18,2) NOT NULL")]
		public decimal TaxaDeJurosMensal
		{
			get
			{
				return this._TaxaDeJurosMensal;
			}
			set
			{
				if ((this._TaxaDeJurosMensal != value))
				{
					this.OnTaxaDeJurosMensalChanging(value);
					this.SendPropertyChanging();
					this._TaxaDeJurosMensal = value;
					this.SendPropertyChanged("TaxaDeJurosMensal");
					this.OnTaxaDeJurosMensalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Periodo", DbType="Int NOT NULL")]
		public int Periodo
		{
			get
			{
				return this._Periodo;
			}
			set
			{
				if ((this._Periodo != value))
				{
					this.OnPeriodoChanging(value);
					this.SendPropertyChanging();
					this._Periodo = value;
					this.SendPropertyChanged("Periodo");
					this.OnPeriodoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_FaturamentoMedioMensal", DbType="Decimal(18,2) NOT NULL")]
		public decimal FaturamentoMedioMensal
		{
			get
			{
				return this._FaturamentoMedioMensal;
			}
			set
			{
				if ((this._FaturamentoMedioMensal != value))
				{
					this.OnFaturamentoMedioMensalChanging(value);
					this.SendPropertyChanging();
					this._FaturamentoMedioMensal = value;
					this.SendPropertyChanged("FaturamentoMedioMensal");
					this.OnFaturamentoMedioMensalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BacenCusteio", DbType="Decimal(18,2) NOT NULL")]
		public decimal BacenCusteio
		{
			get
			{
				return this._BacenCusteio;
			}
			set
			{
				if ((this._BacenCusteio != value))
				{
					this.OnBacenCusteioChanging(value);
					this.SendPropertyChanging();
					this._BacenCusteio = value;
					this.SendPropertyChanged("BacenCusteio");
					this.OnBacenCusteioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BacenTotal", DbType="Decimal(18,2) NOT NULL")]
		public decimal BacenTotal
		{
			get
			{
				return this._BacenTotal;
			}
			set
			{
				if ((this._BacenTotal != value))
				{
					this.OnBacenTotalChanging(value);
					this.SendPropertyChanging();
					this._BacenTotal = value;
					this.SendPropertyChanged("BacenTotal");
					this.OnBacenTotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BacenAcimaDe360Dias", DbType="Decimal(18,2) NOT NULL")]
		public decimal BacenAcimaDe360Dias
		{
			get
			{
				return this._BacenAcimaDe360Dias;
			}
			set
			{
				if ((this._BacenAcimaDe360Dias != value))
				{
					this.OnBacenAcimaDe360DiasChanging(value);
					this.SendPropertyChanging();
					this._BacenAcimaDe360Dias = value;
					this.SendPropertyChanged("BacenAcimaDe360Dias");
					this.OnBacenAcimaDe360DiasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorADesconsiderarDoBacen", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorADesconsiderarDoBacen
		{
			get
			{
				return this._ValorADesconsiderarDoBacen;
			}
			set
			{
				if ((this._ValorADesconsiderarDoBacen != value))
				{
					this.OnValorADesconsiderarDoBacenChanging(value);
					this.SendPropertyChanging();
					this._ValorADesconsiderarDoBacen = value;
					this.SendPropertyChanged("ValorADesconsiderarDoBacen");
					this.OnValorADesconsiderarDoBacenChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable text, unlike Html; null is a valid stored value here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_MotivoDoValorADesconsiderarDoBacen", DbType="VarChar(MAX)")]
		public string MotivoDoValorADesconsiderarDoBacen
		{
			get
			{
				return this._MotivoDoValorADesconsiderarDoBacen;
			}
			set
			{
				if ((this._MotivoDoValorADesconsiderarDoBacen != value))
				{
					this.OnMotivoDoValorADesconsiderarDoBacenChanging(value);
					this.SendPropertyChanging();
					this._MotivoDoValorADesconsiderarDoBacen = value;
					this.SendPropertyChanged("MotivoDoValorADesconsiderarDoBacen");
					this.OnMotivoDoValorADesconsiderarDoBacenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ReceitaTotalAgropecuaria", DbType="Decimal(18,2) NOT NULL")]
		public decimal ReceitaTotalAgropecuaria
		{
			get
			{
				return this._ReceitaTotalAgropecuaria;
			}
			set
			{
				if ((this._ReceitaTotalAgropecuaria != value))
				{
					this.OnReceitaTotalAgropecuariaChanging(value);
					this.SendPropertyChanging();
					this._ReceitaTotalAgropecuaria = value;
					this.SendPropertyChanged("ReceitaTotalAgropecuaria");
					this.OnReceitaTotalAgropecuariaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_CustoDeProducao", DbType="Decimal(18,2) NOT NULL")]
		public decimal CustoDeProducao
		{
			get
			{
				return this._CustoDeProducao;
			}
			set
			{
				if ((this._CustoDeProducao != value))
				{
					this.OnCustoDeProducaoChanging(value);
					this.SendPropertyChanging();
					this._CustoDeProducao = value;
					this.SendPropertyChanged("CustoDeProducao");
					this.OnCustoDeProducaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ManutencaoFamiliar", DbType="Decimal(18,2) NOT NULL")]
		public decimal ManutencaoFamiliar
		{
			get
			{
				return this._ManutencaoFamiliar;
			}
			set
			{
				if ((this._ManutencaoFamiliar != value))
				{
					this.OnManutencaoFamiliarChanging(value);
					this.SendPropertyChanging();
					this._ManutencaoFamiliar = value;
					this.SendPropertyChanged("ManutencaoFamiliar");
					this.OnManutencaoFamiliarChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Arrendamento", DbType="Decimal(18,2) NOT NULL")]
		public decimal Arrendamento
		{
			get
			{
				return this._Arrendamento;
			}
			set
			{
				if ((this._Arrendamento != value))
				{
					this.OnArrendamentoChanging(value);
					this.SendPropertyChanging();
					this._Arrendamento = value;
					this.SendPropertyChanged("Arrendamento");
					this.OnArrendamentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PatrimonioDoProponente", DbType="Decimal(18,2) NOT NULL")]
		public decimal PatrimonioDoProponente
		{
			get
			{
				return this._PatrimonioDoProponente;
			}
			set
			{
				if ((this._PatrimonioDoProponente != value))
				{
					this.OnPatrimonioDoProponenteChanging(value);
					this.SendPropertyChanging();
					this._PatrimonioDoProponente = value;
					this.SendPropertyChanged("PatrimonioDoProponente");
					this.OnPatrimonioDoProponenteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PatrimonioDoAvalista", DbType="Decimal(18,2) NOT NULL")]
		public decimal PatrimonioDoAvalista
		{
			get
			{
				return this._PatrimonioDoAvalista;
			}
			set
			{
				if ((this._PatrimonioDoAvalista != value))
				{
					this.OnPatrimonioDoAvalistaChanging(value);
					this.SendPropertyChanging();
					this._PatrimonioDoAvalista = value;
					this.SendPropertyChanged("PatrimonioDoAvalista");
					this.OnPatrimonioDoAvalistaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ConsiderarEncargos", DbType="Bit NOT NULL")]
		public bool ConsiderarEncargos
		{
			get
			{
				return this._ConsiderarEncargos;
			}
			set
			{
				if ((this._ConsiderarEncargos != value))
				{
					this.OnConsiderarEncargosChanging(value);
					this.SendPropertyChanging();
					this._ConsiderarEncargos = value;
					this.SendPropertyChanged("ConsiderarEncargos");
					this.OnConsiderarEncargosChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(5,2) holds at most 999.99. A percentage of 1000 or more cannot be stored and the
		/// write fails, and 12.345 cannot come back as entered.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PorcentagemDeEncargos", DbType="Decimal(5,2) NOT NULL")]
		public decimal PorcentagemDeEncargos
		{
			get
			{
				return this._PorcentagemDeEncargos;
			}
			set
			{
				if ((this._PorcentagemDeEncargos != value))
				{
					this.OnPorcentagemDeEncargosChanging(value);
					this.SendPropertyChanging();
					this._PorcentagemDeEncargos = value;
					this.SendPropertyChanged("PorcentagemDeEncargos");
					this.OnPorcentagemDeEncargosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Versao", DbType="Int NOT NULL")]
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
					this.OnVersaoChanging(value);
					this.SendPropertyChanging();
					this._Versao = value;
					this.SendPropertyChanged("Versao");
					this.OnVersaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_VersaoDaProposta", DbType="Int NOT NULL")]
		public int VersaoDaProposta
		{
			get
			{
				return this._VersaoDaProposta;
			}
			set
			{
				if ((this._VersaoDaProposta != value))
				{
					this.OnVersaoDaPropostaChanging(value);
					this.SendPropertyChanging();
					this._VersaoDaProposta = value;
					this.SendPropertyChanged("VersaoDaProposta");
					this.OnVersaoDaPropostaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_VersaoDaSureg", DbType="Int NOT NULL")]
		public int VersaoDaSureg
		{
			get
			{
				return this._VersaoDaSureg;
			}
			set
			{
				if ((this._VersaoDaSureg != value))
				{
					this.OnVersaoDaSuregChanging(value);
					this.SendPropertyChanging();
					this._VersaoDaSureg = value;
					this.SendPropertyChanged("VersaoDaSureg");
					this.OnVersaoDaSuregChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL and CanBeNull is false, so Html must hold a non-null string
		/// before the row is submitted. A new object starts with null here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Html", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Html
		{
			get
			{
				return this._Html;
			}
			set
			{
				if ((this._Html != value))
				{
					this.OnHtmlChanging(value);
					this.SendPropertyChanging();
					this._Html = value;
					this.SendPropertyChanged("Html");
					this.OnHtmlChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key: null means no Proposta link. The setter accepts null while the reference
		/// is untouched.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int")]
		public System.Nullable<int> IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				if ((this._IdProposta != value))
				{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnaliseSureg", DbType="Int")]
		public System.Nullable<int> IdAnaliseSureg
		{
			get
			{
				return this._IdAnaliseSureg;
			}
			set
			{
				if ((this._IdAnaliseSureg != value))
				{
					if (this._AnaliseSureg.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAnaliseSuregChanging(value);
					this.SendPropertyChanging();
					this._IdAnaliseSureg = value;
					this.SendPropertyChanged("IdAnaliseSureg");
					this.OnIdAnaliseSuregChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdHistoricoProposta", DbType="Int")]
		public System.Nullable<int> IdHistoricoProposta
		{
			get
			{
				return this._IdHistoricoProposta;
			}
			set
			{
				if ((this._IdHistoricoProposta != value))
				{
					if (this._HistoricoProposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdHistoricoPropostaChanging(value);
					this.SendPropertyChanging();
					this._IdHistoricoProposta = value;
					this.SendPropertyChanged("IdHistoricoProposta");
					this.OnIdHistoricoPropostaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdHistoricoAnaliseSureg", DbType="Int")]
		public System.Nullable<int> IdHistoricoAnaliseSureg
		{
			get
			{
				return this._IdHistoricoAnaliseSureg;
			}
			set
			{
				if ((this._IdHistoricoAnaliseSureg != value))
				{
					if (this._HistoricoAnaliseSureg.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdHistoricoAnaliseSuregChanging(value);
					this.SendPropertyChanging();
					this._IdHistoricoAnaliseSureg = value;
					this.SendPropertyChanged("IdHistoricoAnaliseSureg");
					this.OnIdHistoricoAnaliseSuregChanged();
				}
			}
		}

		/// <summary>
		/// On the AnaliseSureg side the key is its IdProposta, not an Id column, so IdAnaliseSureg
		/// holds that value.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_HistoricoCapacidadeDePagamento", Storage="_AnaliseSureg", ThisKey="IdAnaliseSureg", OtherKey="IdProposta", IsForeignKey=true)]
		public AnaliseSureg AnaliseSureg
		{
			get
			{
				return this._AnaliseSureg.Entity;
			}
			set
			{
				// Reading Entity can trigger a deferred load of the related row when the object is
				// attached and deferred loading is on.
				AnaliseSureg previousValue = this._AnaliseSureg.Entity;
				// While nothing is loaded or assigned, the body runs even when value equals
				// previousValue. Assigning null to an untouched reference therefore still writes
				// the key and marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._AnaliseSureg.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row leaves the old parent's
						// collection. If that removal comes back through this setter with null, it
						// finds nothing left to detach and stops instead of looping.
						this._AnaliseSureg.Entity = null;
						previousValue.HistoricoCapacidadeDePagamentos.Remove(this);
					}
					this._AnaliseSureg.Entity = value;
					if ((value != null))
					{
						// Joining the new parent's collection keeps both sides of the link in
						// agreement in memory before submit.
						value.HistoricoCapacidadeDePagamentos.Add(this);
						// Written to the field, not through IdAnaliseSureg. That setter would
						// throw now that the reference holds a value, and the key change is
						// reported as part of the AnaliseSureg change.
						this._IdAnaliseSureg = value.IdProposta;
					}
					else
					{
						// No parent means no key, so the nullable column is written as NULL.
						this._IdAnaliseSureg = default(Nullable<int>);
					}
					this.SendPropertyChanged("AnaliseSureg");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes setting this reference to null mark the row for deletion on submit,
		/// since the NOT NULL key cannot be cleared. DeleteRule CASCADE describes the database
		/// removing these rows when the CapacidadeDePagamento row goes. The parent side of the key
		/// is its IdProposta.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CapacidadeDePagamento_HistoricoCapacidadeDePagamento", Storage="_CapacidadeDePagamento", ThisKey="IdCapacidadeDePagamento", OtherKey="IdProposta", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public CapacidadeDePagamento CapacidadeDePagamento
		{
			get
			{
				return this._CapacidadeDePagamento.Entity;
			}
			set
			{
				CapacidadeDePagamento previousValue = this._CapacidadeDePagamento.Entity;
				if (((previousValue != value) 
							|| (this._CapacidadeDePagamento.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CapacidadeDePagamento.Entity = null;
						previousValue.HistoricoCapacidadeDePagamentos.Remove(this);
					}
					this._CapacidadeDePagamento.Entity = value;
					if ((value != null))
					{
						value.HistoricoCapacidadeDePagamentos.Add(this);
						// The key comes from the parent's IdProposta, matching OtherKey above.
						this._IdCapacidadeDePagamento = value.IdProposta;
					}
					else
					{
						// The int key cannot hold null and falls back to 0. Because of
						// DeleteOnNull, the row is deleted on submit rather than saved with that
						// 0.
						this._IdCapacidadeDePagamento = default(int);
					}
					this.SendPropertyChanged("CapacidadeDePagamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseSureg_HistoricoCapacidadeDePagamento", Storage="_HistoricoAnaliseSureg", ThisKey="IdHistoricoAnaliseSureg", OtherKey="Id", IsForeignKey=true)]
		public HistoricoAnaliseSureg HistoricoAnaliseSureg
		{
			get
			{
				return this._HistoricoAnaliseSureg.Entity;
			}
			set
			{
				HistoricoAnaliseSureg previousValue = this._HistoricoAnaliseSureg.Entity;
				if (((previousValue != value) 
							|| (this._HistoricoAnaliseSureg.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HistoricoAnaliseSureg.Entity = null;
						previousValue.HistoricoCapacidadeDePagamentos.Remove(this);
					}
					this._HistoricoAnaliseSureg.Entity = value;
					if ((value != null))
					{
						value.HistoricoCapacidadeDePagamentos.Add(this);
						// This association keys on the parent's Id.
						this._IdHistoricoAnaliseSureg = value.Id;
					}
					else
					{
						this._IdHistoricoAnaliseSureg = default(Nullable<int>);
					}
					this.SendPropertyChanged("HistoricoAnaliseSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_HistoricoCapacidadeDePagamento", Storage="_HistoricoProposta", ThisKey="IdHistoricoProposta", OtherKey="Id", IsForeignKey=true)]
		public HistoricoProposta HistoricoProposta
		{
			get
			{
				return this._HistoricoProposta.Entity;
			}
			set
			{
				HistoricoProposta previousValue = this._HistoricoProposta.Entity;
				if (((previousValue != value) 
							|| (this._HistoricoProposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HistoricoProposta.Entity = null;
						previousValue.HistoricoCapacidadeDePagamentos.Remove(this);
					}
					this._HistoricoProposta.Entity = value;
					if ((value != null))
					{
						value.HistoricoCapacidadeDePagamentos.Add(this);
						this._IdHistoricoProposta = value.Id;
					}
					else
					{
						this._IdHistoricoProposta = default(Nullable<int>);
					}
					this.SendPropertyChanged("HistoricoProposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_HistoricoCapacidadeDePagamento", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.HistoricoCapacidadeDePagamentos.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.HistoricoCapacidadeDePagamentos.Add(this);
						this._IdProposta = value.Id;
					}
					else
					{
						this._IdProposta = default(Nullable<int>);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every member sends the same args with no property name, so handlers cannot tell from
		/// them which property is changing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, each change carries the property name, so a new args object
		/// is built per call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoDaPrePropostaDoLojista")]
	public partial class HistoricoDaPrePropostaDoLojista : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Maps one row of dbo.HistoricoDaPrePropostaDoLojista: which user recorded which status on
		/// a pre-proposal, and when. The change-notification and key rules match the class above.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdPrePropostaDoLojista;
		
		private int _IdUsuario;
		
		private System.DateTime _Data;
		
		private int _Status;

		private EntityRef<PrePropostaDoLojista> _PrePropostaDoLojista;

		private EntityRef<Usuario> _Usuario;

		#region Extensibility Method Definitions
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdPrePropostaDoLojistaChanging(int value);
		partial void OnIdPrePropostaDoLojistaChanged();
		partial void OnIdUsuarioChanging(int value);
		partial void OnIdUsuarioChanged();
		partial void OnDataChanging(System.DateTime value);
		partial void OnDataChanged();
		partial void OnStatusChanging(int value);
		partial void OnStatusChanged();
		#endregion

		public HistoricoDaPrePropostaDoLojista()
		{
			this._PrePropostaDoLojista = default(EntityRef<PrePropostaDoLojista>);
			this._Usuario = default(EntityRef<Usuario>);
		}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdPrePropostaDoLojista", DbType="Int NOT NULL")]
		public int IdPrePropostaDoLojista
		{
			get
			{
				return this._IdPrePropostaDoLojista;
			}
			set
			{
				if ((this._IdPrePropostaDoLojista != value))
				{
					// Blocked once PrePropostaDoLojista is loaded or assigned. Move the row to
					// another pre-proposal through that property instead.
					if (this._PrePropostaDoLojista.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPrePropostaDoLojistaChanging(value);
					this.SendPropertyChanging();
					this._IdPrePropostaDoLojista = value;
					this.SendPropertyChanged("IdPrePropostaDoLojista");
					this.OnIdPrePropostaDoLojistaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuario", DbType="Int NOT NULL")]
		public int IdUsuario
		{
			get
			{
				return this._IdUsuario;
			}
			set
			{
				if ((this._IdUsuario != value))
				{
					// Blocked once Usuario is loaded or assigned. Change the user through Usuario
					// instead.
					if (this._Usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUsuarioChanging(value);
					this.SendPropertyChanging();
					this._IdUsuario = value;
					this.SendPropertyChanged("IdUsuario");
					this.OnIdUsuarioChanged();
				}
			}
		}
		
		/// <summary>
		/// SQL Server datetime starts in 1753 and keeps roughly a third of a millisecond. An unset
		/// DateTime (year 1) cannot be stored, and finer ticks are rounded, so a value read back
		/// may not equal the one written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Data", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Status", DbType="Int NOT NULL")]
		public int Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrePropostaDoLojista_HistoricoDaPrePropostaDoLojista", Storage="_PrePropostaDoLojista", ThisKey="IdPrePropostaDoLojista", OtherKey="Id", IsForeignKey=true)]
		public PrePropostaDoLojista PrePropostaDoLojista
		{
			get
			{
				return this._PrePropostaDoLojista.Entity;
			}
			set
			{
				PrePropostaDoLojista previousValue = this._PrePropostaDoLojista.Entity;
				if (((previousValue != value) 
							|| (this._PrePropostaDoLojista.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PrePropostaDoLojista.Entity = null;
						// Cleared before removal, as above, so a re-entrant call with null finds
						// nothing to detach.
						previousValue.HistoricoDaPrePropostaDoLojistas.Remove(this);
					}
					this._PrePropostaDoLojista.Entity = value;
					if ((value != null))
					{
						value.HistoricoDaPrePropostaDoLojistas.Add(this);
						// The key is copied from the parent's Id into the field, bypassing the id
						// setter, which would now throw.
						this._IdPrePropostaDoLojista = value.Id;
					}
					else
					{
						// The NOT NULL int key falls back to 0 when the pre-proposal is removed.
						// This association has no DeleteOnNull, so the row stays tracked with that
						// key instead of being deleted.
						this._IdPrePropostaDoLojista = default(int);
					}
					this.SendPropertyChanged("PrePropostaDoLojista");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_HistoricoDaPrePropostaDoLojista", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
		public Usuario Usuario
		{
			get
			{
				return this._Usuario.Entity;
			}
			set
			{
				Usuario previousValue = this._Usuario.Entity;
				if (((previousValue != value) 
							|| (this._Usuario.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Usuario.Entity = null;
						previousValue.HistoricoDaPrePropostaDoLojistas.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.HistoricoDaPrePropostaDoLojistas.Add(this);
						// The user key is copied from Usuario.Id into the field for the same
						// reason as the pre-proposal key.
						this._IdUsuario = value.Id;
					}
					else
					{
						// Clearing Usuario leaves IdUsuario at 0, and without DeleteOnNull the row
						// is not marked for deletion.
						this._IdUsuario = default(int);
					}
					this.SendPropertyChanged("Usuario");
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

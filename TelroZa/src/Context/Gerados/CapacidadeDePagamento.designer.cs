namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CapacidadeDePagamento")]
	public partial class CapacidadeDePagamento : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdProposta;
		
		private System.Nullable<int> _IdAnaliseSureg;
		
		private System.Nullable<int> _IdHistoricoProposta;
		
		private System.Nullable<int> _IdHistoricoAnaliseSureg;
		
		private decimal _FaturamentoMedioMensal;
		
		private decimal _BacenTotal;
		
		private decimal _BacenAcimaDe360Dias;
		
		private decimal _ValorADesconsiderarDoBacen;
		
		private decimal _ValorDaCprExternaAte360Dias;
		
		private decimal _ValorDaCprExternaAcimaDe360Dias;
		
		private string _MotivoDoValorADesconsiderarDoBacen;
		
		private decimal _ReceitaTotalAgropecuaria;
		
		private decimal _CustoDeProducao;
		
		private decimal _ManutencaoFamiliar;
		
		private decimal _Arrendamento;
		
		private decimal _PatrimonioDoProponente;
		
		private bool _ConsiderarEncargos;
		
		private decimal _PorcentagemDeEncargos;
		
		private bool _Possui;
		
		private System.Nullable<System.DateTime> _DataDeAnaliseNaSureg;
		
		private int _BacenDesconsideradoFoiAprovado;
		
		private string _JustificativaAvalistaSemPortePatrimonial;
		
		private decimal _BacenCusteio;
		
		private int _Versao;
		
		private int _VersaoDaProposta;
		
		private int _VersaoDaSureg;
		
		private string _Html;
		
		private decimal _ValorADesconsiderarDoLimiteDeCusteio;
		
		private decimal _ValorAFinanciar;
		
		private string _PropostasIncluidasNoCalculo;
		
		private bool _BacenPreenchidoAutomaticamente;
		
		private EntitySet<Movimentacao> _Movimentacaos;
		
		private EntitySet<HistoricoCapacidadeDePagamento> _HistoricoCapacidadeDePagamentos;
		
		private EntityRef<HistoricoAnaliseSureg> _HistoricoAnaliseSureg;
		
		private EntityRef<AnaliseSureg> _AnaliseSureg;
		
		private EntityRef<Proposta> _Proposta;
		
		private EntityRef<HistoricoProposta> _HistoricoProposta;
		
		public CapacidadeDePagamento()
		{
			this._Movimentacaos = new EntitySet<Movimentacao>(new Action<Movimentacao>(this.attach_Movimentacaos), new Action<Movimentacao>(this.detach_Movimentacaos));
			this._HistoricoCapacidadeDePagamentos = new EntitySet<HistoricoCapacidadeDePagamento>(new Action<HistoricoCapacidadeDePagamento>(this.attach_HistoricoCapacidadeDePagamentos), new Action<HistoricoCapacidadeDePagamento>(this.detach_HistoricoCapacidadeDePagamentos));
			this._HistoricoAnaliseSureg = default(EntityRef<HistoricoAnaliseSureg>);
			this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
			this._Proposta = default(EntityRef<Proposta>);
			this._HistoricoProposta = default(EntityRef<HistoricoProposta>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._IdAnaliseSureg = value;
					this.SendPropertyChanged("IdAnaliseSureg");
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
					this.SendPropertyChanging();
					this._IdHistoricoProposta = value;
					this.SendPropertyChanged("IdHistoricoProposta");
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
					this.SendPropertyChanging();
					this._IdHistoricoAnaliseSureg = value;
					this.SendPropertyChanged("IdHistoricoAnaliseSureg");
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
					this.SendPropertyChanging();
					this._FaturamentoMedioMensal = value;
					this.SendPropertyChanged("FaturamentoMedioMensal");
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
					this.SendPropertyChanging();
					this._BacenTotal = value;
					this.SendPropertyChanged("BacenTotal");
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
					this.SendPropertyChanging();
					this._BacenAcimaDe360Dias = value;
					this.SendPropertyChanged("BacenAcimaDe360Dias");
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
					this.SendPropertyChanging();
					this._ValorADesconsiderarDoBacen = value;
					this.SendPropertyChanged("ValorADesconsiderarDoBacen");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorDaCprExternaAte360Dias", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorDaCprExternaAte360Dias
		{
			get
			{
				return this._ValorDaCprExternaAte360Dias;
			}
			set
			{
				if ((this._ValorDaCprExternaAte360Dias != value))
				{
					this.SendPropertyChanging();
					this._ValorDaCprExternaAte360Dias = value;
					this.SendPropertyChanged("ValorDaCprExternaAte360Dias");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorDaCprExternaAcimaDe360Dias", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorDaCprExternaAcimaDe360Dias
		{
			get
			{
				return this._ValorDaCprExternaAcimaDe360Dias;
			}
			set
			{
				if ((this._ValorDaCprExternaAcimaDe360Dias != value))
				{
					this.SendPropertyChanging();
					this._ValorDaCprExternaAcimaDe360Dias = value;
					this.SendPropertyChanged("ValorDaCprExternaAcimaDe360Dias");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._MotivoDoValorADesconsiderarDoBacen = value;
					this.SendPropertyChanged("MotivoDoValorADesconsiderarDoBacen");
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
					this.SendPropertyChanging();
					this._ReceitaTotalAgropecuaria = value;
					this.SendPropertyChanged("ReceitaTotalAgropecuaria");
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
					this.SendPropertyChanging();
					this._CustoDeProducao = value;
					this.SendPropertyChanged("CustoDeProducao");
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
					this.SendPropertyChanging();
					this._ManutencaoFamiliar = value;
					this.SendPropertyChanged("ManutencaoFamiliar");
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
					this.SendPropertyChanging();
					this._Arrendamento = value;
					this.SendPropertyChanged("Arrendamento");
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
					this.SendPropertyChanging();
					this._PatrimonioDoProponente = value;
					this.SendPropertyChanged("PatrimonioDoProponente");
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
					this.SendPropertyChanging();
					this._ConsiderarEncargos = value;
					this.SendPropertyChanged("ConsiderarEncargos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PorcentagemDeEncargos", DbType="Decimal(18,2) NOT NULL")]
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
					this.SendPropertyChanging();
					this._PorcentagemDeEncargos = value;
					this.SendPropertyChanged("PorcentagemDeEncargos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Possui", DbType="Bit NOT NULL")]
		public bool Possui
		{
			get
			{
				return this._Possui;
			}
			set
			{
				if ((this._Possui != value))
				{
					this.SendPropertyChanging();
					this._Possui = value;
					this.SendPropertyChanged("Possui");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeAnaliseNaSureg", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataDeAnaliseNaSureg
		{
			get
			{
				return this._DataDeAnaliseNaSureg;
			}
			set
			{
				if ((this._DataDeAnaliseNaSureg != value))
				{
					this.SendPropertyChanging();
					this._DataDeAnaliseNaSureg = value;
					this.SendPropertyChanged("DataDeAnaliseNaSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BacenDesconsideradoFoiAprovado", DbType="Int NOT NULL")]
		public int BacenDesconsideradoFoiAprovado
		{
			get
			{
				return this._BacenDesconsideradoFoiAprovado;
			}
			set
			{
				if ((this._BacenDesconsideradoFoiAprovado != value))
				{
					this.SendPropertyChanging();
					this._BacenDesconsideradoFoiAprovado = value;
					this.SendPropertyChanged("BacenDesconsideradoFoiAprovado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_JustificativaAvalistaSemPortePatrimonial", DbType="VarChar(MAX)")]
		public string JustificativaAvalistaSemPortePatrimonial
		{
			get
			{
				return this._JustificativaAvalistaSemPortePatrimonial;
			}
			set
			{
				if ((this._JustificativaAvalistaSemPortePatrimonial != value))
				{
					this.SendPropertyChanging();
					this._JustificativaAvalistaSemPortePatrimonial = value;
					this.SendPropertyChanged("JustificativaAvalistaSemPortePatrimonial");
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
					this.SendPropertyChanging();
					this._BacenCusteio = value;
					this.SendPropertyChanged("BacenCusteio");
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
					this.SendPropertyChanging();
					this._Versao = value;
					this.SendPropertyChanged("Versao");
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
					this.SendPropertyChanging();
					this._VersaoDaProposta = value;
					this.SendPropertyChanged("VersaoDaProposta");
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
					this.SendPropertyChanging();
					this._VersaoDaSureg = value;
					this.SendPropertyChanged("VersaoDaSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Html", DbType="VarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._Html = value;
					this.SendPropertyChanged("Html");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorADesconsiderarDoLimiteDeCusteio", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorADesconsiderarDoLimiteDeCusteio
		{
			get
			{
				return this._ValorADesconsiderarDoLimiteDeCusteio;
			}
			set
			{
				if ((this._ValorADesconsiderarDoLimiteDeCusteio != value))
				{
					this.SendPropertyChanging();
					this._ValorADesconsiderarDoLimiteDeCusteio = value;
					this.SendPropertyChanged("ValorADesconsiderarDoLimiteDeCusteio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorAFinanciar", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorAFinanciar
		{
			get
			{
				return this._ValorAFinanciar;
			}
			set
			{
				if ((this._ValorAFinanciar != value))
				{
					this.SendPropertyChanging();
					this._ValorAFinanciar = value;
					this.SendPropertyChanged("ValorAFinanciar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PropostasIncluidasNoCalculo", DbType="VarChar(MAX)")]
		public string PropostasIncluidasNoCalculo
		{
			get
			{
				return this._PropostasIncluidasNoCalculo;
			}
			set
			{
				if ((this._PropostasIncluidasNoCalculo != value))
				{
					this.SendPropertyChanging();
					this._PropostasIncluidasNoCalculo = value;
					this.SendPropertyChanged("PropostasIncluidasNoCalculo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BacenPreenchidoAutomaticamente", DbType="Bit NOT NULL")]
		public bool BacenPreenchidoAutomaticamente
		{
			get
			{
				return this._BacenPreenchidoAutomaticamente;
			}
			set
			{
				if ((this._BacenPreenchidoAutomaticamente != value))
				{
					this.SendPropertyChanging();
					this._BacenPreenchidoAutomaticamente = value;
					this.SendPropertyChanged("BacenPreenchidoAutomaticamente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CapacidadeDePagamento_Movimentacao", Storage="_Movimentacaos", ThisKey="IdProposta", OtherKey="IdCapacidadeDePagamento")]
		public EntitySet<Movimentacao> Movimentacaos
		{
			get
			{
				return this._Movimentacaos;
			}
			set
			{
				this._Movimentacaos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CapacidadeDePagamento_HistoricoCapacidadeDePagamento", Storage="_HistoricoCapacidadeDePagamentos", ThisKey="IdProposta", OtherKey="IdCapacidadeDePagamento")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseSureg_CapacidadeDePagamento", Storage="_HistoricoAnaliseSureg", ThisKey="IdHistoricoAnaliseSureg", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.CapacidadeDePagamentos.Remove(this);
					}
					this._HistoricoAnaliseSureg.Entity = value;
					if ((value != null))
					{
						value.CapacidadeDePagamentos.Add(this);
						this._IdHistoricoAnaliseSureg = value.Id;
					}
					else
					{
						this._IdHistoricoAnaliseSureg = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("HistoricoAnaliseSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_CapacidadeDePagamento", Storage="_AnaliseSureg", ThisKey="IdAnaliseSureg", OtherKey="IdProposta", IsForeignKey=true)]
		public AnaliseSureg AnaliseSureg
		{
			get
			{
				return this._AnaliseSureg.Entity;
			}
			set
			{
				AnaliseSureg previousValue = this._AnaliseSureg.Entity;
				if (((previousValue != value) 
							|| (this._AnaliseSureg.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AnaliseSureg.Entity = null;
						previousValue.CapacidadeDePagamentos.Remove(this);
					}
					this._AnaliseSureg.Entity = value;
					if ((value != null))
					{
						value.CapacidadeDePagamentos.Add(this);
						this._IdAnaliseSureg = value.IdProposta;
					}
					else
					{
						this._IdAnaliseSureg = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("AnaliseSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_CapacidadeDePagamento", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.CapacidadeDePagamento = null;
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.CapacidadeDePagamento = this;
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_CapacidadeDePagamento", Storage="_HistoricoProposta", ThisKey="IdHistoricoProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.CapacidadeDePagamentos.Remove(this);
					}
					this._HistoricoProposta.Entity = value;
					if ((value != null))
					{
						value.CapacidadeDePagamentos.Add(this);
						this._IdHistoricoProposta = value.Id;
					}
					else
					{
						this._IdHistoricoProposta = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("HistoricoProposta");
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
		
		private void attach_Movimentacaos(Movimentacao entity)
		{
			this.SendPropertyChanging();
			entity.CapacidadeDePagamento = this;
		}
		
		private void detach_Movimentacaos(Movimentacao entity)
		{
			this.SendPropertyChanging();
			entity.CapacidadeDePagamento = null;
		}
		
		private void attach_HistoricoCapacidadeDePagamentos(HistoricoCapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.CapacidadeDePagamento = this;
		}
		
		private void detach_HistoricoCapacidadeDePagamentos(HistoricoCapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.CapacidadeDePagamento = null;
		}
	}
}

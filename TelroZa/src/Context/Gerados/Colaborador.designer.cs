namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Colaborador")]
	public partial class Colaborador : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdUsuario;
		
		private System.Nullable<int> _IdCargo;
		
		private string _LoginAnaliseCredito;
		
		private string _SenhaAnaliseCredito;
		
		private bool _Administrador;
		
		private bool _ContatoDaRevenda;
		
		private EntitySet<ColaboradorPerfil> _ColaboradorPerfils;
		
		private EntitySet<DebitoDeRateio> _DebitoDeRateios;
		
		private EntitySet<SeguroProagroAcionado> _SeguroProagroAcionados;
		
		private EntitySet<ProagroReenvioSumula> _ProagroReenvioSumulas;
		
		private EntitySet<TermoDeQuitacao> _TermoDeQuitacaos;
		
		private EntitySet<InformativoDeCreditoRotativo> _InformativoDeCreditoRotativos;
		
		private EntitySet<ProagroAnaliseSolicitacao> _ProagroAnaliseSolicitacaos;
		
		private EntitySet<HistoricoAnaliseCoordenador> _HistoricoAnaliseCoordenadors;
		
		private EntitySet<SeguroProagro> _SeguroProagros;
		
		private EntitySet<Kit> _Kits;
		
		private EntitySet<Kit> _Kits1;
		
		private EntitySet<Kit> _Kits2;
		
		private EntitySet<Kit> _Kits3;
		
		private EntitySet<Kit> _Kits4;
		
		private EntitySet<Kit> _Kits5;
		
		private EntitySet<Kit> _Kits6;
		
		private EntitySet<AnaliseCelulaDigitacao> _AnaliseCelulaDigitacaos;
		
		private EntitySet<AnaliseCelulaDigitacao> _AnaliseCelulaDigitacaos1;
		
		private EntitySet<AnaliseCelulaDigitacao> _AnaliseCelulaDigitacaos2;
		
		private EntitySet<AnaliseCelulaDigitacao> _AnaliseCelulaDigitacaos3;
		
		private EntitySet<ParecerDoAnexoDoDossie> _ParecerDoAnexoDoDossies;
		
		private EntitySet<ProagroLaudoAssinado> _ProagroLaudoAssinados;
		
		private EntitySet<ProagroLaudoAssinado> _ProagroLaudoAssinados1;
		
		private EntitySet<PropostaApontamento> _PropostaApontamentos;
		
		private EntitySet<HistoricoKit> _HistoricoKits;
		
		private EntitySet<HistoricoKit> _HistoricoKits1;
		
		private EntitySet<HistoricoKit> _HistoricoKits2;
		
		private EntitySet<HistoricoKit> _HistoricoKits3;
		
		private EntitySet<HistoricoKit> _HistoricoKits4;
		
		private EntitySet<PendenciaAnexo> _PendenciaAnexos;
		
		private EntitySet<AnaliseSureg> _AnaliseSuregs;
		
		private EntitySet<AnaliseCoordenador> _AnaliseCoordenadors;
		
		private EntitySet<ProagroSolicitacaoDesistencia> _ProagroSolicitacaoDesistencias;
		
		private EntitySet<ProagroSumula> _ProagroSumulas;
		
		private EntitySet<ProagroSumula> _ProagroSumulas1;
		
		private EntitySet<PendenciaDeAnexoNecessario> _PendenciaDeAnexoNecessarios;
		
		private EntitySet<Proposta> _Propostas;
		
		private EntitySet<Proposta> _Propostas1;
		
		private EntitySet<Proposta> _Propostas2;
		
		private EntitySet<ParecerDoAnexoDoRecursoLiberado> _ParecerDoAnexoDoRecursoLiberados;
		
		private EntitySet<HistoricoDoRecursoLiberado> _HistoricoDoRecursoLiberados;
		
		private EntitySet<ProagroEnvioGerencia> _ProagroEnvioGerencias;
		
		private EntitySet<DossieFisico> _DossieFisicos;
		
		private EntitySet<DossieFisico> _DossieFisicos1;
		
		private EntitySet<DossieFisico> _DossieFisicos2;
		
		private EntitySet<DossieFisico> _DossieFisicos3;
		
		private EntitySet<DossieFisico> _DossieFisicos4;
		
		private EntityRef<Cargo> _Cargo;
		
		private EntityRef<Usuario> _Usuario;
		
		public Colaborador()
		{
			this._ColaboradorPerfils = new EntitySet<ColaboradorPerfil>(new Action<ColaboradorPerfil>(this.attach_ColaboradorPerfils), new Action<ColaboradorPerfil>(this.detach_ColaboradorPerfils));
			this._DebitoDeRateios = new EntitySet<DebitoDeRateio>(new Action<DebitoDeRateio>(this.attach_DebitoDeRateios), new Action<DebitoDeRateio>(this.detach_DebitoDeRateios));
			this._SeguroProagroAcionados = new EntitySet<SeguroProagroAcionado>(new Action<SeguroProagroAcionado>(this.attach_SeguroProagroAcionados), new Action<SeguroProagroAcionado>(this.detach_SeguroProagroAcionados));
			this._ProagroReenvioSumulas = new EntitySet<ProagroReenvioSumula>(new Action<ProagroReenvioSumula>(this.attach_ProagroReenvioSumulas), new Action<ProagroReenvioSumula>(this.detach_ProagroReenvioSumulas));
			this._TermoDeQuitacaos = new EntitySet<TermoDeQuitacao>(new Action<TermoDeQuitacao>(this.attach_TermoDeQuitacaos), new Action<TermoDeQuitacao>(this.detach_TermoDeQuitacaos));
			this._InformativoDeCreditoRotativos = new EntitySet<InformativoDeCreditoRotativo>(new Action<InformativoDeCreditoRotativo>(this.attach_InformativoDeCreditoRotativos), new Action<InformativoDeCreditoRotativo>(this.detach_InformativoDeCreditoRotativos));
			this._ProagroAnaliseSolicitacaos = new EntitySet<ProagroAnaliseSolicitacao>(new Action<ProagroAnaliseSolicitacao>(this.attach_ProagroAnaliseSolicitacaos), new Action<ProagroAnaliseSolicitacao>(this.detach_ProagroAnaliseSolicitacaos));
			this._HistoricoAnaliseCoordenadors = new EntitySet<HistoricoAnaliseCoordenador>(new Action<HistoricoAnaliseCoordenador>(this.attach_HistoricoAnaliseCoordenadors), new Action<HistoricoAnaliseCoordenador>(this.detach_HistoricoAnaliseCoordenadors));
			this._SeguroProagros = new EntitySet<SeguroProagro>(new Action<SeguroProagro>(this.attach_SeguroProagros), new Action<SeguroProagro>(this.detach_SeguroProagros));
			this._Kits = new EntitySet<Kit>(new Action<Kit>(this.attach_Kits), new Action<Kit>(this.detach_Kits));
			this._Kits1 = new EntitySet<Kit>(new Action<Kit>(this.attach_Kits1), new Action<Kit>(this.detach_Kits1));
			this._Kits2 = new EntitySet<Kit>(new Action<Kit>(this.attach_Kits2), new Action<Kit>(this.detach_Kits2));
			this._Kits3 = new EntitySet<Kit>(new Action<Kit>(this.attach_Kits3), new Action<Kit>(this.detach_Kits3));
			this._Kits4 = new EntitySet<Kit>(new Action<Kit>(this.attach_Kits4), new Action<Kit>(this.detach_Kits4));
			this._Kits5 = new EntitySet<Kit>(new Action<Kit>(this.attach_Kits5), new Action<Kit>(this.detach_Kits5));
			this._Kits6 = new EntitySet<Kit>(new Action<Kit>(this.attach_Kits6), new Action<Kit>(this.detach_Kits6));
			this._AnaliseCelulaDigitacaos = new EntitySet<AnaliseCelulaDigitacao>(new Action<AnaliseCelulaDigitacao>(this.attach_AnaliseCelulaDigitacaos), new Action<AnaliseCelulaDigitacao>(this.detach_AnaliseCelulaDigitacaos));
			this._AnaliseCelulaDigitacaos1 = new EntitySet<AnaliseCelulaDigitacao>(new Action<AnaliseCelulaDigitacao>(this.attach_AnaliseCelulaDigitacaos1), new Action<AnaliseCelulaDigitacao>(this.detach_AnaliseCelulaDigitacaos1));
			this._AnaliseCelulaDigitacaos2 = new EntitySet<AnaliseCelulaDigitacao>(new Action<AnaliseCelulaDigitacao>(this.attach_AnaliseCelulaDigitacaos2), new Action<AnaliseCelulaDigitacao>(this.detach_AnaliseCelulaDigitacaos2));
			this._AnaliseCelulaDigitacaos3 = new EntitySet<AnaliseCelulaDigitacao>(new Action<AnaliseCelulaDigitacao>(this.attach_AnaliseCelulaDigitacaos3), new Action<AnaliseCelulaDigitacao>(this.detach_AnaliseCelulaDigitacaos3));
			this._ParecerDoAnexoDoDossies = new EntitySet<ParecerDoAnexoDoDossie>(new Action<ParecerDoAnexoDoDossie>(this.attach_ParecerDoAnexoDoDossies), new Action<ParecerDoAnexoDoDossie>(this.detach_ParecerDoAnexoDoDossies));
			this._ProagroLaudoAssinados = new EntitySet<ProagroLaudoAssinado>(new Action<ProagroLaudoAssinado>(this.attach_ProagroLaudoAssinados), new Action<ProagroLaudoAssinado>(this.detach_ProagroLaudoAssinados));
			this._ProagroLaudoAssinados1 = new EntitySet<ProagroLaudoAssinado>(new Action<ProagroLaudoAssinado>(this.attach_ProagroLaudoAssinados1), new Action<ProagroLaudoAssinado>(this.detach_ProagroLaudoAssinados1));
			this._PropostaApontamentos = new EntitySet<PropostaApontamento>(new Action<PropostaApontamento>(this.attach_PropostaApontamentos), new Action<PropostaApontamento>(this.detach_PropostaApontamentos));
			this._HistoricoKits = new EntitySet<HistoricoKit>(new Action<HistoricoKit>(this.attach_HistoricoKits), new Action<HistoricoKit>(this.detach_HistoricoKits));
			this._HistoricoKits1 = new EntitySet<HistoricoKit>(new Action<HistoricoKit>(this.attach_HistoricoKits1), new Action<HistoricoKit>(this.detach_HistoricoKits1));
			this._HistoricoKits2 = new EntitySet<HistoricoKit>(new Action<HistoricoKit>(this.attach_HistoricoKits2), new Action<HistoricoKit>(this.detach_HistoricoKits2));
			this._HistoricoKits3 = new EntitySet<HistoricoKit>(new Action<HistoricoKit>(this.attach_HistoricoKits3), new Action<HistoricoKit>(this.detach_HistoricoKits3));
			this._HistoricoKits4 = new EntitySet<HistoricoKit>(new Action<HistoricoKit>(this.attach_HistoricoKits4), new Action<HistoricoKit>(this.detach_HistoricoKits4));
			this._PendenciaAnexos = new EntitySet<PendenciaAnexo>(new Action<PendenciaAnexo>(this.attach_PendenciaAnexos), new Action<PendenciaAnexo>(this.detach_PendenciaAnexos));
			this._AnaliseSuregs = new EntitySet<AnaliseSureg>(new Action<AnaliseSureg>(this.attach_AnaliseSuregs), new Action<AnaliseSureg>(this.detach_AnaliseSuregs));
			this._AnaliseCoordenadors = new EntitySet<AnaliseCoordenador>(new Action<AnaliseCoordenador>(this.attach_AnaliseCoordenadors), new Action<AnaliseCoordenador>(this.detach_AnaliseCoordenadors));
			this._ProagroSolicitacaoDesistencias = new EntitySet<ProagroSolicitacaoDesistencia>(new Action<ProagroSolicitacaoDesistencia>(this.attach_ProagroSolicitacaoDesistencias), new Action<ProagroSolicitacaoDesistencia>(this.detach_ProagroSolicitacaoDesistencias));
			this._ProagroSumulas = new EntitySet<ProagroSumula>(new Action<ProagroSumula>(this.attach_ProagroSumulas), new Action<ProagroSumula>(this.detach_ProagroSumulas));
			this._ProagroSumulas1 = new EntitySet<ProagroSumula>(new Action<ProagroSumula>(this.attach_ProagroSumulas1), new Action<ProagroSumula>(this.detach_ProagroSumulas1));
			this._PendenciaDeAnexoNecessarios = new EntitySet<PendenciaDeAnexoNecessario>(new Action<PendenciaDeAnexoNecessario>(this.attach_PendenciaDeAnexoNecessarios), new Action<PendenciaDeAnexoNecessario>(this.detach_PendenciaDeAnexoNecessarios));
			this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));
			this._Propostas1 = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas1), new Action<Proposta>(this.detach_Propostas1));
			this._Propostas2 = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas2), new Action<Proposta>(this.detach_Propostas2));
			this._ParecerDoAnexoDoRecursoLiberados = new EntitySet<ParecerDoAnexoDoRecursoLiberado>(new Action<ParecerDoAnexoDoRecursoLiberado>(this.attach_ParecerDoAnexoDoRecursoLiberados), new Action<ParecerDoAnexoDoRecursoLiberado>(this.detach_ParecerDoAnexoDoRecursoLiberados));
			this._HistoricoDoRecursoLiberados = new EntitySet<HistoricoDoRecursoLiberado>(new Action<HistoricoDoRecursoLiberado>(this.attach_HistoricoDoRecursoLiberados), new Action<HistoricoDoRecursoLiberado>(this.detach_HistoricoDoRecursoLiberados));
			this._ProagroEnvioGerencias = new EntitySet<ProagroEnvioGerencia>(new Action<ProagroEnvioGerencia>(this.attach_ProagroEnvioGerencias), new Action<ProagroEnvioGerencia>(this.detach_ProagroEnvioGerencias));
			this._DossieFisicos = new EntitySet<DossieFisico>(new Action<DossieFisico>(this.attach_DossieFisicos), new Action<DossieFisico>(this.detach_DossieFisicos));
			this._DossieFisicos1 = new EntitySet<DossieFisico>(new Action<DossieFisico>(this.attach_DossieFisicos1), new Action<DossieFisico>(this.detach_DossieFisicos1));
			this._DossieFisicos2 = new EntitySet<DossieFisico>(new Action<DossieFisico>(this.attach_DossieFisicos2), new Action<DossieFisico>(this.detach_DossieFisicos2));
			this._DossieFisicos3 = new EntitySet<DossieFisico>(new Action<DossieFisico>(this.attach_DossieFisicos3), new Action<DossieFisico>(this.detach_DossieFisicos3));
			this._DossieFisicos4 = new EntitySet<DossieFisico>(new Action<DossieFisico>(this.attach_DossieFisicos4), new Action<DossieFisico>(this.detach_DossieFisicos4));
			this._Cargo = default(EntityRef<Cargo>);
			this._Usuario = default(EntityRef<Usuario>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuario", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					if (this._Usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUsuario = value;
					this.SendPropertyChanged("IdUsuario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdCargo", DbType="Int")]
		public System.Nullable<int> IdCargo
		{
			get
			{
				return this._IdCargo;
			}
			set
			{
				if ((this._IdCargo != value))
				{
					if (this._Cargo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCargo = value;
					this.SendPropertyChanged("IdCargo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_LoginAnaliseCredito", DbType="VarChar(MAX)")]
		public string LoginAnaliseCredito
		{
			get
			{
				return this._LoginAnaliseCredito;
			}
			set
			{
				if ((this._LoginAnaliseCredito != value))
				{
					this.SendPropertyChanging();
					this._LoginAnaliseCredito = value;
					this.SendPropertyChanged("LoginAnaliseCredito");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_SenhaAnaliseCredito", DbType="VarChar(MAX)")]
		public string SenhaAnaliseCredito
		{
			get
			{
				return this._SenhaAnaliseCredito;
			}
			set
			{
				if ((this._SenhaAnaliseCredito != value))
				{
					this.SendPropertyChanging();
					this._SenhaAnaliseCredito = value;
					this.SendPropertyChanged("SenhaAnaliseCredito");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Administrador", DbType="Bit NOT NULL")]
		public bool Administrador
		{
			get
			{
				return this._Administrador;
			}
			set
			{
				if ((this._Administrador != value))
				{
					this.SendPropertyChanging();
					this._Administrador = value;
					this.SendPropertyChanged("Administrador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ContatoDaRevenda", DbType="Bit NOT NULL")]
		public bool ContatoDaRevenda
		{
			get
			{
				return this._ContatoDaRevenda;
			}
			set
			{
				if ((this._ContatoDaRevenda != value))
				{
					this.SendPropertyChanging();
					this._ContatoDaRevenda = value;
					this.SendPropertyChanged("ContatoDaRevenda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ColaboradorPerfil", Storage="_ColaboradorPerfils", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<ColaboradorPerfil> ColaboradorPerfils
		{
			get
			{
				return this._ColaboradorPerfils;
			}
			set
			{
				this._ColaboradorPerfils.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DebitoDeRateio", Storage="_DebitoDeRateios", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<DebitoDeRateio> DebitoDeRateios
		{
			get
			{
				return this._DebitoDeRateios;
			}
			set
			{
				this._DebitoDeRateios.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_SeguroProagroAcionado", Storage="_SeguroProagroAcionados", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<SeguroProagroAcionado> SeguroProagroAcionados
		{
			get
			{
				return this._SeguroProagroAcionados;
			}
			set
			{
				this._SeguroProagroAcionados.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroReenvioSumula", Storage="_ProagroReenvioSumulas", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<ProagroReenvioSumula> ProagroReenvioSumulas
		{
			get
			{
				return this._ProagroReenvioSumulas;
			}
			set
			{
				this._ProagroReenvioSumulas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_TermoDeQuitacao", Storage="_TermoDeQuitacaos", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<TermoDeQuitacao> TermoDeQuitacaos
		{
			get
			{
				return this._TermoDeQuitacaos;
			}
			set
			{
				this._TermoDeQuitacaos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_InformativoDeCreditoRotativo", Storage="_InformativoDeCreditoRotativos", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<InformativoDeCreditoRotativo> InformativoDeCreditoRotativos
		{
			get
			{
				return this._InformativoDeCreditoRotativos;
			}
			set
			{
				this._InformativoDeCreditoRotativos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroAnaliseSolicitacao", Storage="_ProagroAnaliseSolicitacaos", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<ProagroAnaliseSolicitacao> ProagroAnaliseSolicitacaos
		{
			get
			{
				return this._ProagroAnaliseSolicitacaos;
			}
			set
			{
				this._ProagroAnaliseSolicitacaos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoAnaliseCoordenador", Storage="_HistoricoAnaliseCoordenadors", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<HistoricoAnaliseCoordenador> HistoricoAnaliseCoordenadors
		{
			get
			{
				return this._HistoricoAnaliseCoordenadors;
			}
			set
			{
				this._HistoricoAnaliseCoordenadors.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_SeguroProagro", Storage="_SeguroProagros", ThisKey="IdUsuario", OtherKey="IdColaboradorQueImprimiuACop")]
		public EntitySet<SeguroProagro> SeguroProagros
		{
			get
			{
				return this._SeguroProagros;
			}
			set
			{
				this._SeguroProagros.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_Kit", Storage="_Kits", ThisKey="IdUsuario", OtherKey="IdColaboradorAssinaturaEletronicaFinalizou")]
		public EntitySet<Kit> Kits
		{
			get
			{
				return this._Kits;
			}
			set
			{
				this._Kits.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_Kit1", Storage="_Kits1", ThisKey="IdUsuario", OtherKey="IdColaboradorConcluiu")]
		public EntitySet<Kit> Kits1
		{
			get
			{
				return this._Kits1;
			}
			set
			{
				this._Kits1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_Kit2", Storage="_Kits2", ThisKey="IdUsuario", OtherKey="IdColaboradorFinalizou")]
		public EntitySet<Kit> Kits2
		{
			get
			{
				return this._Kits2;
			}
			set
			{
				this._Kits2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_Kit3", Storage="_Kits3", ThisKey="IdUsuario", OtherKey="IdColaboradorImprimiu")]
		public EntitySet<Kit> Kits3
		{
			get
			{
				return this._Kits3;
			}
			set
			{
				this._Kits3.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_Kit4", Storage="_Kits4", ThisKey="IdUsuario", OtherKey="IdColaboradorLiberou")]
		public EntitySet<Kit> Kits4
		{
			get
			{
				return this._Kits4;
			}
			set
			{
				this._Kits4.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_Kit5", Storage="_Kits5", ThisKey="IdUsuario", OtherKey="IdColaboradorLiberouRecurso")]
		public EntitySet<Kit> Kits5
		{
			get
			{
				return this._Kits5;
			}
			set
			{
				this._Kits5.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_Kit6", Storage="_Kits6", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<Kit> Kits6
		{
			get
			{
				return this._Kits6;
			}
			set
			{
				this._Kits6.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseCelulaDigitacao", Storage="_AnaliseCelulaDigitacaos", ThisKey="IdUsuario", OtherKey="IdColaboradorQueLiberouCredito")]
		public EntitySet<AnaliseCelulaDigitacao> AnaliseCelulaDigitacaos
		{
			get
			{
				return this._AnaliseCelulaDigitacaos;
			}
			set
			{
				this._AnaliseCelulaDigitacaos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseCelulaDigitacao1", Storage="_AnaliseCelulaDigitacaos1", ThisKey="IdUsuario", OtherKey="IdColaboradorAtualizouCadastro")]
		public EntitySet<AnaliseCelulaDigitacao> AnaliseCelulaDigitacaos1
		{
			get
			{
				return this._AnaliseCelulaDigitacaos1;
			}
			set
			{
				this._AnaliseCelulaDigitacaos1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseCelulaDigitacao2", Storage="_AnaliseCelulaDigitacaos2", ThisKey="IdUsuario", OtherKey="IdColaboradorCadastrouOperacao")]
		public EntitySet<AnaliseCelulaDigitacao> AnaliseCelulaDigitacaos2
		{
			get
			{
				return this._AnaliseCelulaDigitacaos2;
			}
			set
			{
				this._AnaliseCelulaDigitacaos2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseCelulaDigitacao3", Storage="_AnaliseCelulaDigitacaos3", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<AnaliseCelulaDigitacao> AnaliseCelulaDigitacaos3
		{
			get
			{
				return this._AnaliseCelulaDigitacaos3;
			}
			set
			{
				this._AnaliseCelulaDigitacaos3.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ParecerDoAnexoDoDossie", Storage="_ParecerDoAnexoDoDossies", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<ParecerDoAnexoDoDossie> ParecerDoAnexoDoDossies
		{
			get
			{
				return this._ParecerDoAnexoDoDossies;
			}
			set
			{
				this._ParecerDoAnexoDoDossies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroLaudoAssinado", Storage="_ProagroLaudoAssinados", ThisKey="IdUsuario", OtherKey="IdColaboradorImprimiu")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroLaudoAssinado1", Storage="_ProagroLaudoAssinados1", ThisKey="IdUsuario", OtherKey="IdColaboradorReenviou")]
		public EntitySet<ProagroLaudoAssinado> ProagroLaudoAssinados1
		{
			get
			{
				return this._ProagroLaudoAssinados1;
			}
			set
			{
				this._ProagroLaudoAssinados1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_PropostaApontamento", Storage="_PropostaApontamentos", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<PropostaApontamento> PropostaApontamentos
		{
			get
			{
				return this._PropostaApontamentos;
			}
			set
			{
				this._PropostaApontamentos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoKit", Storage="_HistoricoKits", ThisKey="IdUsuario", OtherKey="IdColaboradorConcluiu")]
		public EntitySet<HistoricoKit> HistoricoKits
		{
			get
			{
				return this._HistoricoKits;
			}
			set
			{
				this._HistoricoKits.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoKit1", Storage="_HistoricoKits1", ThisKey="IdUsuario", OtherKey="IdColaboradorFinalizou")]
		public EntitySet<HistoricoKit> HistoricoKits1
		{
			get
			{
				return this._HistoricoKits1;
			}
			set
			{
				this._HistoricoKits1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoKit2", Storage="_HistoricoKits2", ThisKey="IdUsuario", OtherKey="IdColaboradorImprimiu")]
		public EntitySet<HistoricoKit> HistoricoKits2
		{
			get
			{
				return this._HistoricoKits2;
			}
			set
			{
				this._HistoricoKits2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoKit3", Storage="_HistoricoKits3", ThisKey="IdUsuario", OtherKey="IdColaboradorLiberou")]
		public EntitySet<HistoricoKit> HistoricoKits3
		{
			get
			{
				return this._HistoricoKits3;
			}
			set
			{
				this._HistoricoKits3.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoKit4", Storage="_HistoricoKits4", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<HistoricoKit> HistoricoKits4
		{
			get
			{
				return this._HistoricoKits4;
			}
			set
			{
				this._HistoricoKits4.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_PendenciaAnexo", Storage="_PendenciaAnexos", ThisKey="IdUsuario", OtherKey="IdColaboradorMarcouComoPendencia")]
		public EntitySet<PendenciaAnexo> PendenciaAnexos
		{
			get
			{
				return this._PendenciaAnexos;
			}
			set
			{
				this._PendenciaAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseSureg", Storage="_AnaliseSuregs", ThisKey="IdUsuario", OtherKey="IdColaborador")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseCoordenador", Storage="_AnaliseCoordenadors", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<AnaliseCoordenador> AnaliseCoordenadors
		{
			get
			{
				return this._AnaliseCoordenadors;
			}
			set
			{
				this._AnaliseCoordenadors.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroSolicitacaoDesistencia", Storage="_ProagroSolicitacaoDesistencias", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<ProagroSolicitacaoDesistencia> ProagroSolicitacaoDesistencias
		{
			get
			{
				return this._ProagroSolicitacaoDesistencias;
			}
			set
			{
				this._ProagroSolicitacaoDesistencias.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroSumula", Storage="_ProagroSumulas", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<ProagroSumula> ProagroSumulas
		{
			get
			{
				return this._ProagroSumulas;
			}
			set
			{
				this._ProagroSumulas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroSumula1", Storage="_ProagroSumulas1", ThisKey="IdUsuario", OtherKey="IdColaboradorImprimiu")]
		public EntitySet<ProagroSumula> ProagroSumulas1
		{
			get
			{
				return this._ProagroSumulas1;
			}
			set
			{
				this._ProagroSumulas1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_PendenciaDeAnexoNecessario", Storage="_PendenciaDeAnexoNecessarios", ThisKey="IdUsuario", OtherKey="IdColaboradorMarcouComoPendencia")]
		public EntitySet<PendenciaDeAnexoNecessario> PendenciaDeAnexoNecessarios
		{
			get
			{
				return this._PendenciaDeAnexoNecessarios;
			}
			set
			{
				this._PendenciaDeAnexoNecessarios.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_Proposta", Storage="_Propostas", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<Proposta> Propostas
		{
			get
			{
				return this._Propostas;
			}
			set
			{
				this._Propostas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_Proposta1", Storage="_Propostas1", ThisKey="IdUsuario", OtherKey="IdColaboradorCheckout")]
		public EntitySet<Proposta> Propostas1
		{
			get
			{
				return this._Propostas1;
			}
			set
			{
				this._Propostas1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_Proposta2", Storage="_Propostas2", ThisKey="IdUsuario", OtherKey="IdColaboradorQueEnviouParaAjuste")]
		public EntitySet<Proposta> Propostas2
		{
			get
			{
				return this._Propostas2;
			}
			set
			{
				this._Propostas2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ParecerDoAnexoDoRecursoLiberado", Storage="_ParecerDoAnexoDoRecursoLiberados", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<ParecerDoAnexoDoRecursoLiberado> ParecerDoAnexoDoRecursoLiberados
		{
			get
			{
				return this._ParecerDoAnexoDoRecursoLiberados;
			}
			set
			{
				this._ParecerDoAnexoDoRecursoLiberados.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoDoRecursoLiberado", Storage="_HistoricoDoRecursoLiberados", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<HistoricoDoRecursoLiberado> HistoricoDoRecursoLiberados
		{
			get
			{
				return this._HistoricoDoRecursoLiberados;
			}
			set
			{
				this._HistoricoDoRecursoLiberados.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroEnvioGerencia", Storage="_ProagroEnvioGerencias", ThisKey="IdUsuario", OtherKey="IdColaborador")]
		public EntitySet<ProagroEnvioGerencia> ProagroEnvioGerencias
		{
			get
			{
				return this._ProagroEnvioGerencias;
			}
			set
			{
				this._ProagroEnvioGerencias.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DossieFisico", Storage="_DossieFisicos", ThisKey="IdUsuario", OtherKey="IdColaboradorPreencheuEnvio")]
		public EntitySet<DossieFisico> DossieFisicos
		{
			get
			{
				return this._DossieFisicos;
			}
			set
			{
				this._DossieFisicos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DossieFisico1", Storage="_DossieFisicos1", ThisKey="IdUsuario", OtherKey="IdColaboradorInformouEnvio")]
		public EntitySet<DossieFisico> DossieFisicos1
		{
			get
			{
				return this._DossieFisicos1;
			}
			set
			{
				this._DossieFisicos1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DossieFisico2", Storage="_DossieFisicos2", ThisKey="IdUsuario", OtherKey="IdColaboradorInformouRecebimento")]
		public EntitySet<DossieFisico> DossieFisicos2
		{
			get
			{
				return this._DossieFisicos2;
			}
			set
			{
				this._DossieFisicos2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DossieFisico3", Storage="_DossieFisicos3", ThisKey="IdUsuario", OtherKey="IdColaboradorConferiu")]
		public EntitySet<DossieFisico> DossieFisicos3
		{
			get
			{
				return this._DossieFisicos3;
			}
			set
			{
				this._DossieFisicos3.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DossieFisico4", Storage="_DossieFisicos4", ThisKey="IdUsuario", OtherKey="IdColaboradorFinalizouConferencia")]
		public EntitySet<DossieFisico> DossieFisicos4
		{
			get
			{
				return this._DossieFisicos4;
			}
			set
			{
				this._DossieFisicos4.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cargo_Colaborador", Storage="_Cargo", ThisKey="IdCargo", OtherKey="Id", IsForeignKey=true)]
		public Cargo Cargo
		{
			get
			{
				return this._Cargo.Entity;
			}
			set
			{
				Cargo previousValue = this._Cargo.Entity;
				if (((previousValue != value) 
							|| (this._Cargo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Cargo.Entity = null;
						previousValue.Colaboradors.Remove(this);
					}
					this._Cargo.Entity = value;
					if ((value != null))
					{
						value.Colaboradors.Add(this);
						this._IdCargo = value.Id;
					}
					else
					{
						this._IdCargo = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("Cargo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Colaborador", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Colaborador = null;
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.Colaborador = this;
						this._IdUsuario = value.Id;
					}
					else
					{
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
		
		private void attach_ColaboradorPerfils(ColaboradorPerfil entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_ColaboradorPerfils(ColaboradorPerfil entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_DebitoDeRateios(DebitoDeRateio entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_DebitoDeRateios(DebitoDeRateio entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_SeguroProagroAcionados(SeguroProagroAcionado entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_SeguroProagroAcionados(SeguroProagroAcionado entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_ProagroReenvioSumulas(ProagroReenvioSumula entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_ProagroReenvioSumulas(ProagroReenvioSumula entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_TermoDeQuitacaos(TermoDeQuitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_TermoDeQuitacaos(TermoDeQuitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_InformativoDeCreditoRotativos(InformativoDeCreditoRotativo entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_InformativoDeCreditoRotativos(InformativoDeCreditoRotativo entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_ProagroAnaliseSolicitacaos(ProagroAnaliseSolicitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_ProagroAnaliseSolicitacaos(ProagroAnaliseSolicitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_HistoricoAnaliseCoordenadors(HistoricoAnaliseCoordenador entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_HistoricoAnaliseCoordenadors(HistoricoAnaliseCoordenador entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_Kits(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_Kits(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_Kits1(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = this;
		}
		
		private void detach_Kits1(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = null;
		}
		
		private void attach_Kits2(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador2 = this;
		}
		
		private void detach_Kits2(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador2 = null;
		}
		
		private void attach_Kits3(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador3 = this;
		}
		
		private void detach_Kits3(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador3 = null;
		}
		
		private void attach_Kits4(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador4 = this;
		}
		
		private void detach_Kits4(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador4 = null;
		}
		
		private void attach_Kits5(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador5 = this;
		}
		
		private void detach_Kits5(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador5 = null;
		}
		
		private void attach_Kits6(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador6 = this;
		}
		
		private void detach_Kits6(Kit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador6 = null;
		}
		
		private void attach_AnaliseCelulaDigitacaos(AnaliseCelulaDigitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_AnaliseCelulaDigitacaos(AnaliseCelulaDigitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_AnaliseCelulaDigitacaos1(AnaliseCelulaDigitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = this;
		}
		
		private void detach_AnaliseCelulaDigitacaos1(AnaliseCelulaDigitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = null;
		}
		
		private void attach_AnaliseCelulaDigitacaos2(AnaliseCelulaDigitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador2 = this;
		}
		
		private void detach_AnaliseCelulaDigitacaos2(AnaliseCelulaDigitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador2 = null;
		}
		
		private void attach_AnaliseCelulaDigitacaos3(AnaliseCelulaDigitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador3 = this;
		}
		
		private void detach_AnaliseCelulaDigitacaos3(AnaliseCelulaDigitacao entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador3 = null;
		}
		
		private void attach_ParecerDoAnexoDoDossies(ParecerDoAnexoDoDossie entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_ParecerDoAnexoDoDossies(ParecerDoAnexoDoDossie entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_ProagroLaudoAssinados(ProagroLaudoAssinado entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_ProagroLaudoAssinados(ProagroLaudoAssinado entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_ProagroLaudoAssinados1(ProagroLaudoAssinado entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = this;
		}
		
		private void detach_ProagroLaudoAssinados1(ProagroLaudoAssinado entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = null;
		}
		
		private void attach_PropostaApontamentos(PropostaApontamento entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_PropostaApontamentos(PropostaApontamento entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_HistoricoKits(HistoricoKit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_HistoricoKits(HistoricoKit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_HistoricoKits1(HistoricoKit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = this;
		}
		
		private void detach_HistoricoKits1(HistoricoKit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = null;
		}
		
		private void attach_HistoricoKits2(HistoricoKit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador2 = this;
		}
		
		private void detach_HistoricoKits2(HistoricoKit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador2 = null;
		}
		
		private void attach_HistoricoKits3(HistoricoKit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador3 = this;
		}
		
		private void detach_HistoricoKits3(HistoricoKit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador3 = null;
		}
		
		private void attach_HistoricoKits4(HistoricoKit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador4 = this;
		}
		
		private void detach_HistoricoKits4(HistoricoKit entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador4 = null;
		}
		
		private void attach_PendenciaAnexos(PendenciaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_PendenciaAnexos(PendenciaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_AnaliseSuregs(AnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_AnaliseSuregs(AnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_AnaliseCoordenadors(AnaliseCoordenador entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_AnaliseCoordenadors(AnaliseCoordenador entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_ProagroSolicitacaoDesistencias(ProagroSolicitacaoDesistencia entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_ProagroSolicitacaoDesistencias(ProagroSolicitacaoDesistencia entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_ProagroSumulas(ProagroSumula entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_ProagroSumulas(ProagroSumula entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_ProagroSumulas1(ProagroSumula entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = this;
		}
		
		private void detach_ProagroSumulas1(ProagroSumula entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = null;
		}
		
		private void attach_PendenciaDeAnexoNecessarios(PendenciaDeAnexoNecessario entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_PendenciaDeAnexoNecessarios(PendenciaDeAnexoNecessario entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_Propostas1(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = this;
		}
		
		private void detach_Propostas1(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = null;
		}
		
		private void attach_Propostas2(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador2 = this;
		}
		
		private void detach_Propostas2(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador2 = null;
		}
		
		private void attach_ParecerDoAnexoDoRecursoLiberados(ParecerDoAnexoDoRecursoLiberado entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_ParecerDoAnexoDoRecursoLiberados(ParecerDoAnexoDoRecursoLiberado entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_HistoricoDoRecursoLiberados(HistoricoDoRecursoLiberado entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_HistoricoDoRecursoLiberados(HistoricoDoRecursoLiberado entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_ProagroEnvioGerencias(ProagroEnvioGerencia entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_ProagroEnvioGerencias(ProagroEnvioGerencia entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_DossieFisicos(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = this;
		}
		
		private void detach_DossieFisicos(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador = null;
		}
		
		private void attach_DossieFisicos1(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = this;
		}
		
		private void detach_DossieFisicos1(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador1 = null;
		}
		
		private void attach_DossieFisicos2(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador2 = this;
		}
		
		private void detach_DossieFisicos2(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador2 = null;
		}
		
		private void attach_DossieFisicos3(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador3 = this;
		}
		
		private void detach_DossieFisicos3(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador3 = null;
		}
		
		private void attach_DossieFisicos4(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador4 = this;
		}
		
		private void detach_DossieFisicos4(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.Colaborador4 = null;
		}
	}
}

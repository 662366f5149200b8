#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using DraleVel.Domain.Pessoas;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Usuario")]
	public class Usuario : INotifyPropertyChanging, INotifyPropertyChanged, PrivatraUtil3.Controller.IUsuario, DraleVel.Models.IUsuario
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private string _Login;
		
		private string _Senha;
		
		private string _Email;
		
		private bool _Ativo;
		
		private System.DateTime _DataDoUltimoLogin;
		
		private EntityRef<Vendedor> _Vendedor;

		private EntitySet<AnexoPreFormalisticaBnde> _AnexoPreFormalisticaBndes;

		private EntitySet<AnexoSuprimido> _AnexoSuprimidos;

		private EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde> _ApontamentoDaPrimeiraAnaliseNaGopBndes;

		private EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde> _ApontamentoDaPrimeiraAnaliseNaGopBndes1;

		private EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde> _ApontamentoDaSegundaAnaliseNaGopBndes;

		private EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde> _ApontamentoDaSegundaAnaliseNaGopBndes1;

		private EntitySet<Avaliacao> _Avaliacaos;

		private EntitySet<CienteDoRepositorio> _CienteDoRepositorios;

		private EntityRef<Colaborador> _Colaborador;

		private EntitySet<DocumentoDaFormalizacaoAnexo> _DocumentoDaFormalizacaoAnexos;

		private EntitySet<DocumentoDaFormalizacaoAnexo> _DocumentoDaFormalizacaoAnexos1;

		private EntitySet<Esforco> _Esforcos;

		private EntitySet<Historico> _Historicos;

		private EntitySet<HistoricoDaPrePropostaDoLojista> _HistoricoDaPrePropostaDoLojistas;

		private EntityRef<Lojista> _Lojista;

		private EntitySet<Mensagem> _Mensagems;

		private EntitySet<MensagemDaPrePropostaDoLojista> _MensagemDaPrePropostaDoLojistas;

		private EntitySet<MotivoDeDevolucaoDaAnaliseSureg> _MotivoDeDevolucaoDaAnaliseSuregs;

		private EntitySet<OfertaPronta> _OfertaProntas;

		private EntitySet<ParecerDoLojista> _ParecerDoLojistas;

		private EntitySet<ParecerDoSeguroProagro> _ParecerDoSeguroProagros;

		private EntitySet<PendenciaAnexo> _PendenciaAnexos;

		private EntitySet<PreFormalisticaBnde> _PreFormalisticaBndes;

		private EntitySet<PrePropostaDoLojista> _PrePropostaDoLojistas;

		private EntitySet<ProagroComplementoGerenteTecnico> _ProagroComplementoGerenteTecnicos;

		private EntitySet<Produtividade> _Produtividades;

		private EntitySet<Revenda> _Revendas;

		private EntitySet<SeguroProagro> _SeguroProagros;

		private EntityRef<TecnicoAgronomo> _TecnicoAgronomo;

		private EntitySet<Telefone> _Telefones;

		private EntitySet<UsuarioUnidadeAtendimento> _UsuarioUnidadeAtendimentos;

		public Usuario()
		{
			this._Vendedor = default(EntityRef<Vendedor>);
			this._AnexoPreFormalisticaBndes = new EntitySet<AnexoPreFormalisticaBnde>(new Action<AnexoPreFormalisticaBnde>(this.attach_AnexoPreFormalisticaBndes), new Action<AnexoPreFormalisticaBnde>(this.detach_AnexoPreFormalisticaBndes));
			this._AnexoSuprimidos = new EntitySet<AnexoSuprimido>(new Action<AnexoSuprimido>(this.attach_AnexoSuprimidos), new Action<AnexoSuprimido>(this.detach_AnexoSuprimidos));
			this._ApontamentoDaPrimeiraAnaliseNaGopBndes = new EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde>(new Action<ApontamentoDaPrimeiraAnaliseNaGopBnde>(this.attach_ApontamentoDaPrimeiraAnaliseNaGopBndes), new Action<ApontamentoDaPrimeiraAnaliseNaGopBnde>(this.detach_ApontamentoDaPrimeiraAnaliseNaGopBndes));
			this._ApontamentoDaPrimeiraAnaliseNaGopBndes1 = new EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde>(new Action<ApontamentoDaPrimeiraAnaliseNaGopBnde>(this.attach_ApontamentoDaPrimeiraAnaliseNaGopBndes1), new Action<ApontamentoDaPrimeiraAnaliseNaGopBnde>(this.detach_ApontamentoDaPrimeiraAnaliseNaGopBndes1));
			this._ApontamentoDaSegundaAnaliseNaGopBndes = new EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde>(new Action<ApontamentoDaSegundaAnaliseNaGopBnde>(this.attach_ApontamentoDaSegundaAnaliseNaGopBndes), new Action<ApontamentoDaSegundaAnaliseNaGopBnde>(this.detach_ApontamentoDaSegundaAnaliseNaGopBndes));
			this._ApontamentoDaSegundaAnaliseNaGopBndes1 = new EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde>(new Action<ApontamentoDaSegundaAnaliseNaGopBnde>(this.attach_ApontamentoDaSegundaAnaliseNaGopBndes1), new Action<ApontamentoDaSegundaAnaliseNaGopBnde>(this.detach_ApontamentoDaSegundaAnaliseNaGopBndes1));
			this._Avaliacaos = new EntitySet<Avaliacao>(new Action<Avaliacao>(this.attach_Avaliacaos), new Action<Avaliacao>(this.detach_Avaliacaos));
			this._CienteDoRepositorios = new EntitySet<CienteDoRepositorio>(new Action<CienteDoRepositorio>(this.attach_CienteDoRepositorios), new Action<CienteDoRepositorio>(this.detach_CienteDoRepositorios));
			this._Colaborador = default(EntityRef<Colaborador>);
			this._DocumentoDaFormalizacaoAnexos = new EntitySet<DocumentoDaFormalizacaoAnexo>(new Action<DocumentoDaFormalizacaoAnexo>(this.attach_DocumentoDaFormalizacaoAnexos), new Action<DocumentoDaFormalizacaoAnexo>(this.detach_DocumentoDaFormalizacaoAnexos));
			this._DocumentoDaFormalizacaoAnexos1 = new EntitySet<DocumentoDaFormalizacaoAnexo>(new Action<DocumentoDaFormalizacaoAnexo>(this.attach_DocumentoDaFormalizacaoAnexos1), new Action<DocumentoDaFormalizacaoAnexo>(this.detach_DocumentoDaFormalizacaoAnexos1));
			this._Esforcos = new EntitySet<Esforco>(new Action<Esforco>(this.attach_Esforcos), new Action<Esforco>(this.detach_Esforcos));
			this._Historicos = new EntitySet<Historico>(new Action<Historico>(this.attach_Historicos), new Action<Historico>(this.detach_Historicos));
			this._HistoricoDaPrePropostaDoLojistas = new EntitySet<HistoricoDaPrePropostaDoLojista>(new Action<HistoricoDaPrePropostaDoLojista>(this.attach_HistoricoDaPrePropostaDoLojistas), new Action<HistoricoDaPrePropostaDoLojista>(this.detach_HistoricoDaPrePropostaDoLojistas));
			this._Lojista = default(EntityRef<Lojista>);
			this._Mensagems = new EntitySet<Mensagem>(new Action<Mensagem>(this.attach_Mensagems), new Action<Mensagem>(this.detach_Mensagems));
			this._MensagemDaPrePropostaDoLojistas = new EntitySet<MensagemDaPrePropostaDoLojista>(new Action<MensagemDaPrePropostaDoLojista>(this.attach_MensagemDaPrePropostaDoLojistas), new Action<MensagemDaPrePropostaDoLojista>(this.detach_MensagemDaPrePropostaDoLojistas));
			this._MotivoDeDevolucaoDaAnaliseSuregs = new EntitySet<MotivoDeDevolucaoDaAnaliseSureg>(new Action<MotivoDeDevolucaoDaAnaliseSureg>(this.attach_MotivoDeDevolucaoDaAnaliseSuregs), new Action<MotivoDeDevolucaoDaAnaliseSureg>(this.detach_MotivoDeDevolucaoDaAnaliseSuregs));
			this._OfertaProntas = new EntitySet<OfertaPronta>(new Action<OfertaPronta>(this.attach_OfertaProntas), new Action<OfertaPronta>(this.detach_OfertaProntas));
			this._ParecerDoLojistas = new EntitySet<ParecerDoLojista>(new Action<ParecerDoLojista>(this.attach_ParecerDoLojistas), new Action<ParecerDoLojista>(this.detach_ParecerDoLojistas));
			this._ParecerDoSeguroProagros = new EntitySet<ParecerDoSeguroProagro>(new Action<ParecerDoSeguroProagro>(this.attach_ParecerDoSeguroProagros), new Action<ParecerDoSeguroProagro>(this.detach_ParecerDoSeguroProagros));
			this._PendenciaAnexos = new EntitySet<PendenciaAnexo>(new Action<PendenciaAnexo>(this.attach_PendenciaAnexos), new Action<PendenciaAnexo>(this.detach_PendenciaAnexos));
			this._PreFormalisticaBndes = new EntitySet<PreFormalisticaBnde>(new Action<PreFormalisticaBnde>(this.attach_PreFormalisticaBndes), new Action<PreFormalisticaBnde>(this.detach_PreFormalisticaBndes));
			this._PrePropostaDoLojistas = new EntitySet<PrePropostaDoLojista>(new Action<PrePropostaDoLojista>(this.attach_PrePropostaDoLojistas), new Action<PrePropostaDoLojista>(this.detach_PrePropostaDoLojistas));
			this._ProagroComplementoGerenteTecnicos = new EntitySet<ProagroComplementoGerenteTecnico>(new Action<ProagroComplementoGerenteTecnico>(this.attach_ProagroComplementoGerenteTecnicos), new Action<ProagroComplementoGerenteTecnico>(this.detach_ProagroComplementoGerenteTecnicos));
			this._Produtividades = new EntitySet<Produtividade>(new Action<Produtividade>(this.attach_Produtividades), new Action<Produtividade>(this.detach_Produtividades));
			this._Revendas = new EntitySet<Revenda>(new Action<Revenda>(this.attach_Revendas), new Action<Revenda>(this.detach_Revendas));
			this._SeguroProagros = new EntitySet<SeguroProagro>(new Action<SeguroProagro>(this.attach_SeguroProagros), new Action<SeguroProagro>(this.detach_SeguroProagros));
			this._TecnicoAgronomo = default(EntityRef<TecnicoAgronomo>);
			this._Telefones = new EntitySet<Telefone>(new Action<Telefone>(this.attach_Telefones), new Action<Telefone>(this.detach_Telefones));
			this._UsuarioUnidadeAtendimentos = new EntitySet<UsuarioUnidadeAtendimento>(new Action<UsuarioUnidadeAtendimento>(this.attach_UsuarioUnidadeAtendimentos), new Action<UsuarioUnidadeAtendimento>(this.detach_UsuarioUnidadeAtendimentos));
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string Nome
		{
			get
			{
				return this._Nome;
			}
			set
			{
				if ((this._Nome != value))
				{
					this.SendPropertyChanging();
					this._Nome = value;
					this.SendPropertyChanged("Nome");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Login", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string Login
		{
			get
			{
				return this._Login;
			}
			set
			{
				if ((this._Login != value))
				{
					this.SendPropertyChanging();
					this._Login = value;
					this.SendPropertyChanged("Login");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Senha", DbType="VarChar(512) NOT NULL", CanBeNull=false)]
		public string Senha
		{
			get
			{
				return this._Senha;
			}
			set
			{
				if ((this._Senha != value))
				{
					this.SendPropertyChanging();
					this._Senha = value;
					this.SendPropertyChanged("Senha");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Email", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDoUltimoLogin", DbType="DateTime NOT NULL")]
		public System.DateTime DataDoUltimoLogin
		{
			get
			{
				return this._DataDoUltimoLogin;
			}
			set
			{
				if ((this._DataDoUltimoLogin != value))
				{
					this.SendPropertyChanging();
					this._DataDoUltimoLogin = value;
					this.SendPropertyChanged("DataDoUltimoLogin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Vendedor", Storage="_Vendedor", ThisKey="Id", OtherKey="IdUsuario", IsUnique=true, IsForeignKey=false)]
		public Vendedor Vendedor
		{
			get
			{
				return this._Vendedor.Entity;
			}
			set
			{
				Vendedor previousValue = this._Vendedor.Entity;
				if (((previousValue != value) 
							|| (this._Vendedor.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Vendedor.Entity = null;
						previousValue.Usuario = null;
					}
					this._Vendedor.Entity = value;
					if ((value != null))
					{
						value.Usuario = this;
					}
					this.SendPropertyChanged("Vendedor");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_AnexoPreFormalisticaBnde", Storage="_AnexoPreFormalisticaBndes", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<AnexoPreFormalisticaBnde> AnexoPreFormalisticaBndes
		{
			get
			{
				return this._AnexoPreFormalisticaBndes;
			}
			set
			{
				this._AnexoPreFormalisticaBndes.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_AnexoSuprimido", Storage="_AnexoSuprimidos", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<AnexoSuprimido> AnexoSuprimidos
		{
			get
			{
				return this._AnexoSuprimidos;
			}
			set
			{
				this._AnexoSuprimidos.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ApontamentoDaPrimeiraAnaliseNaGopBnde", Storage="_ApontamentoDaPrimeiraAnaliseNaGopBndes", ThisKey="Id", OtherKey="IdUsuarioQueAnexou")]
		public EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde> ApontamentoDaPrimeiraAnaliseNaGopBndes
		{
			get
			{
				return this._ApontamentoDaPrimeiraAnaliseNaGopBndes;
			}
			set
			{
				this._ApontamentoDaPrimeiraAnaliseNaGopBndes.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ApontamentoDaPrimeiraAnaliseNaGopBnde1", Storage="_ApontamentoDaPrimeiraAnaliseNaGopBndes1", ThisKey="Id", OtherKey="IdUsuarioQueApontou")]
		public EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde> ApontamentoDaPrimeiraAnaliseNaGopBndes1
		{
			get
			{
				return this._ApontamentoDaPrimeiraAnaliseNaGopBndes1;
			}
			set
			{
				this._ApontamentoDaPrimeiraAnaliseNaGopBndes1.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ApontamentoDaSegundaAnaliseNaGopBnde", Storage="_ApontamentoDaSegundaAnaliseNaGopBndes", ThisKey="Id", OtherKey="IdUsuarioQueAnexou")]
		public EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde> ApontamentoDaSegundaAnaliseNaGopBndes
		{
			get
			{
				return this._ApontamentoDaSegundaAnaliseNaGopBndes;
			}
			set
			{
				this._ApontamentoDaSegundaAnaliseNaGopBndes.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ApontamentoDaSegundaAnaliseNaGopBnde1", Storage="_ApontamentoDaSegundaAnaliseNaGopBndes1", ThisKey="Id", OtherKey="IdUsuarioQueApontou")]
		public EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde> ApontamentoDaSegundaAnaliseNaGopBndes1
		{
			get
			{
				return this._ApontamentoDaSegundaAnaliseNaGopBndes1;
			}
			set
			{
				this._ApontamentoDaSegundaAnaliseNaGopBndes1.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Avaliacao", Storage="_Avaliacaos", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<Avaliacao> Avaliacaos
		{
			get
			{
				return this._Avaliacaos;
			}
			set
			{
				this._Avaliacaos.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_CienteDoRepositorio", Storage="_CienteDoRepositorios", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<CienteDoRepositorio> CienteDoRepositorios
		{
			get
			{
				return this._CienteDoRepositorios;
			}
			set
			{
				this._CienteDoRepositorios.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Colaborador", Storage="_Colaborador", ThisKey="Id", OtherKey="IdUsuario", IsUnique=true, IsForeignKey=false)]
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
						previousValue.Usuario = null;
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.Usuario = this;
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_DocumentoDaFormalizacaoAnexo", Storage="_DocumentoDaFormalizacaoAnexos", ThisKey="Id", OtherKey="IdUsuarioQueAnalisou")]
		public EntitySet<DocumentoDaFormalizacaoAnexo> DocumentoDaFormalizacaoAnexos
		{
			get
			{
				return this._DocumentoDaFormalizacaoAnexos;
			}
			set
			{
				this._DocumentoDaFormalizacaoAnexos.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_DocumentoDaFormalizacaoAnexo1", Storage="_DocumentoDaFormalizacaoAnexos1", ThisKey="Id", OtherKey="IdUsuarioQueAnexou")]
		public EntitySet<DocumentoDaFormalizacaoAnexo> DocumentoDaFormalizacaoAnexos1
		{
			get
			{
				return this._DocumentoDaFormalizacaoAnexos1;
			}
			set
			{
				this._DocumentoDaFormalizacaoAnexos1.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Esforco", Storage="_Esforcos", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<Esforco> Esforcos
		{
			get
			{
				return this._Esforcos;
			}
			set
			{
				this._Esforcos.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Historico", Storage="_Historicos", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<Historico> Historicos
		{
			get
			{
				return this._Historicos;
			}
			set
			{
				this._Historicos.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_HistoricoDaPrePropostaDoLojista", Storage="_HistoricoDaPrePropostaDoLojistas", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<HistoricoDaPrePropostaDoLojista> HistoricoDaPrePropostaDoLojistas
		{
			get
			{
				return this._HistoricoDaPrePropostaDoLojistas;
			}
			set
			{
				this._HistoricoDaPrePropostaDoLojistas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Lojista", Storage="_Lojista", ThisKey="Id", OtherKey="IdUsuario", IsUnique=true, IsForeignKey=false)]
		public Lojista Lojista
		{
			get
			{
				return this._Lojista.Entity;
			}
			set
			{
				Lojista previousValue = this._Lojista.Entity;
				if (((previousValue != value) 
							|| (this._Lojista.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lojista.Entity = null;
						previousValue.Usuario = null;
					}
					this._Lojista.Entity = value;
					if ((value != null))
					{
						value.Usuario = this;
					}
					this.SendPropertyChanged("Lojista");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Mensagem", Storage="_Mensagems", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<Mensagem> Mensagems
		{
			get
			{
				return this._Mensagems;
			}
			set
			{
				this._Mensagems.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_MensagemDaPrePropostaDoLojista", Storage="_MensagemDaPrePropostaDoLojistas", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<MensagemDaPrePropostaDoLojista> MensagemDaPrePropostaDoLojistas
		{
			get
			{
				return this._MensagemDaPrePropostaDoLojistas;
			}
			set
			{
				this._MensagemDaPrePropostaDoLojistas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_MotivoDeDevolucaoDaAnaliseSureg", Storage="_MotivoDeDevolucaoDaAnaliseSuregs", ThisKey="Id", OtherKey="IdUsuarioQueApontou")]
		public EntitySet<MotivoDeDevolucaoDaAnaliseSureg> MotivoDeDevolucaoDaAnaliseSuregs
		{
			get
			{
				return this._MotivoDeDevolucaoDaAnaliseSuregs;
			}
			set
			{
				this._MotivoDeDevolucaoDaAnaliseSuregs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_OfertaPronta", Storage="_OfertaProntas", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<OfertaPronta> OfertaProntas
		{
			get
			{
				return this._OfertaProntas;
			}
			set
			{
				this._OfertaProntas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ParecerDoLojista", Storage="_ParecerDoLojistas", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<ParecerDoLojista> ParecerDoLojistas
		{
			get
			{
				return this._ParecerDoLojistas;
			}
			set
			{
				this._ParecerDoLojistas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ParecerDoSeguroProagro", Storage="_ParecerDoSeguroProagros", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<ParecerDoSeguroProagro> ParecerDoSeguroProagros
		{
			get
			{
				return this._ParecerDoSeguroProagros;
			}
			set
			{
				this._ParecerDoSeguroProagros.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_PendenciaAnexo", Storage="_PendenciaAnexos", ThisKey="Id", OtherKey="IdUsuarioAnexou")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_PreFormalisticaBnde", Storage="_PreFormalisticaBndes", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<PreFormalisticaBnde> PreFormalisticaBndes
		{
			get
			{
				return this._PreFormalisticaBndes;
			}
			set
			{
				this._PreFormalisticaBndes.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_PrePropostaDoLojista", Storage="_PrePropostaDoLojistas", ThisKey="Id", OtherKey="IdUsuarioQueCancelou")]
		public EntitySet<PrePropostaDoLojista> PrePropostaDoLojistas
		{
			get
			{
				return this._PrePropostaDoLojistas;
			}
			set
			{
				this._PrePropostaDoLojistas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ProagroComplementoGerenteTecnico", Storage="_ProagroComplementoGerenteTecnicos", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<ProagroComplementoGerenteTecnico> ProagroComplementoGerenteTecnicos
		{
			get
			{
				return this._ProagroComplementoGerenteTecnicos;
			}
			set
			{
				this._ProagroComplementoGerenteTecnicos.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Produtividade", Storage="_Produtividades", ThisKey="Id", OtherKey="IdEditor")]
		public EntitySet<Produtividade> Produtividades
		{
			get
			{
				return this._Produtividades;
			}
			set
			{
				this._Produtividades.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Revenda", Storage="_Revendas", ThisKey="Id", OtherKey="IdUsuarioQueCancelou")]
		public EntitySet<Revenda> Revendas
		{
			get
			{
				return this._Revendas;
			}
			set
			{
				this._Revendas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_SeguroProagro", Storage="_SeguroProagros", ThisKey="Id", OtherKey="IdUsuarioSolicitante")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_TecnicoAgronomo", Storage="_TecnicoAgronomo", ThisKey="Id", OtherKey="IdUsuario", IsUnique=true, IsForeignKey=false)]
		public TecnicoAgronomo TecnicoAgronomo
		{
			get
			{
				return this._TecnicoAgronomo.Entity;
			}
			set
			{
				TecnicoAgronomo previousValue = this._TecnicoAgronomo.Entity;
				if (((previousValue != value) 
							|| (this._TecnicoAgronomo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TecnicoAgronomo.Entity = null;
						previousValue.Usuario = null;
					}
					this._TecnicoAgronomo.Entity = value;
					if ((value != null))
					{
						value.Usuario = this;
					}
					this.SendPropertyChanged("TecnicoAgronomo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Telefone", Storage="_Telefones", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<Telefone> Telefones
		{
			get
			{
				return this._Telefones;
			}
			set
			{
				this._Telefones.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_UsuarioUnidadeAtendimento", Storage="_UsuarioUnidadeAtendimentos", ThisKey="Id", OtherKey="IdUsuario")]
		public EntitySet<UsuarioUnidadeAtendimento> UsuarioUnidadeAtendimentos
		{
			get
			{
				return this._UsuarioUnidadeAtendimentos;
			}
			set
			{
				this._UsuarioUnidadeAtendimentos.Assign(value);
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

		private void attach_AnexoPreFormalisticaBndes(AnexoPreFormalisticaBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_AnexoPreFormalisticaBndes(AnexoPreFormalisticaBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_AnexoSuprimidos(AnexoSuprimido entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_AnexoSuprimidos(AnexoSuprimido entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_ApontamentoDaPrimeiraAnaliseNaGopBndes(ApontamentoDaPrimeiraAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_ApontamentoDaPrimeiraAnaliseNaGopBndes(ApontamentoDaPrimeiraAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_ApontamentoDaPrimeiraAnaliseNaGopBndes1(ApontamentoDaPrimeiraAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario1 = this;
		}

		private void detach_ApontamentoDaPrimeiraAnaliseNaGopBndes1(ApontamentoDaPrimeiraAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario1 = null;
		}

		private void attach_ApontamentoDaSegundaAnaliseNaGopBndes(ApontamentoDaSegundaAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_ApontamentoDaSegundaAnaliseNaGopBndes(ApontamentoDaSegundaAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_ApontamentoDaSegundaAnaliseNaGopBndes1(ApontamentoDaSegundaAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario1 = this;
		}

		private void detach_ApontamentoDaSegundaAnaliseNaGopBndes1(ApontamentoDaSegundaAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario1 = null;
		}

		private void attach_Avaliacaos(Avaliacao entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_Avaliacaos(Avaliacao entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_CienteDoRepositorios(CienteDoRepositorio entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_CienteDoRepositorios(CienteDoRepositorio entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_DocumentoDaFormalizacaoAnexos(DocumentoDaFormalizacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_DocumentoDaFormalizacaoAnexos(DocumentoDaFormalizacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_DocumentoDaFormalizacaoAnexos1(DocumentoDaFormalizacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Usuario1 = this;
		}

		private void detach_DocumentoDaFormalizacaoAnexos1(DocumentoDaFormalizacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Usuario1 = null;
		}

		private void attach_Esforcos(Esforco entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_Esforcos(Esforco entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_Historicos(Historico entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_Historicos(Historico entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_HistoricoDaPrePropostaDoLojistas(HistoricoDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_HistoricoDaPrePropostaDoLojistas(HistoricoDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_Mensagems(Mensagem entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_Mensagems(Mensagem entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_MensagemDaPrePropostaDoLojistas(MensagemDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_MensagemDaPrePropostaDoLojistas(MensagemDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_MotivoDeDevolucaoDaAnaliseSuregs(MotivoDeDevolucaoDaAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_MotivoDeDevolucaoDaAnaliseSuregs(MotivoDeDevolucaoDaAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_OfertaProntas(OfertaPronta entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_OfertaProntas(OfertaPronta entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_ParecerDoLojistas(ParecerDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_ParecerDoLojistas(ParecerDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_ParecerDoSeguroProagros(ParecerDoSeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_ParecerDoSeguroProagros(ParecerDoSeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_PendenciaAnexos(PendenciaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_PendenciaAnexos(PendenciaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_PreFormalisticaBndes(PreFormalisticaBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_PreFormalisticaBndes(PreFormalisticaBnde entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_PrePropostaDoLojistas(PrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_PrePropostaDoLojistas(PrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_ProagroComplementoGerenteTecnicos(ProagroComplementoGerenteTecnico entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_ProagroComplementoGerenteTecnicos(ProagroComplementoGerenteTecnico entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_Produtividades(Produtividade entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_Produtividades(Produtividade entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_Revendas(Revenda entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_Revendas(Revenda entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_Telefones(Telefone entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_Telefones(Telefone entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		private void attach_UsuarioUnidadeAtendimentos(UsuarioUnidadeAtendimento entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = this;
		}

		private void detach_UsuarioUnidadeAtendimentos(UsuarioUnidadeAtendimento entity)
		{
			this.SendPropertyChanging();
			entity.Usuario = null;
		}

		[Obsolete("Use UsuarioValidacaoHelper.DeveSerColaborador")]
		internal Colaborador DeveSerColaborador()
		{
			return (Colaborador)UsuarioValidacaoHelper.DeveSerColaborador(this);
		}
		
		internal void DeveSerTecnico()
		{
			if (!UsuarioHelper.ETecnico(this))
			{
				throw new DraleVel.Domain.Excecoes.ExpectedException("Você deve ser um técnico para efetuar esta ação!");
			}
		}

		public List<int> IdsUnidades()
		{
			return UsuarioUnidadeAtendimentos.Select(u => u.IdUnidadeAtendimento).ToList();
		}

		DraleVel.Models.IColaborador DraleVel.Models.IUsuario.Colaborador
		{
			get { return this.Colaborador; }
		}

		DraleVel.Models.ITecnicoAgronomo DraleVel.Models.IUsuario.TecnicoAgronomo
		{
			get { return this.TecnicoAgronomo; }
		}

		IEnumerable<DraleVel.Models.IUsuarioUnidadeAtendimento> DraleVel.Models.IUsuario.UsuarioUnidadeAtendimentos
		{
			get { return this.UsuarioUnidadeAtendimentos; }
		}

		DraleVel.Models.IVendedor DraleVel.Models.IUsuario.Vendedor
		{
			get { return this.Vendedor; }
		}

		DraleVel.Models.ILojista DraleVel.Models.IUsuario.Lojista
		{
			get { return this.Lojista; }
		}
	}
}
#pragma warning restore 1591

#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Configuration;

	/// <summary>
	/// LINQ to SQL context over the dbo tables of the entities in this folder. The parameterless
	/// constructor reads the connection string "TelroZa.Properties.Settings.DraleVelConnectionString".
	/// </summary>
	public partial class ParceiroRuralDataContext : System.Data.Linq.DataContext
	{
		private static MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// When set, the parameterless and the connection-string constructors open their connection
		/// through it (the connection that hands the work to the database in use); when null, the
		/// connection string goes to LINQ to SQL as it is.
		/// </summary>
		public static System.Func<string, IDbConnection> FabricaDeConexao;

		public ParceiroRuralDataContext() :
				this(ConfigurationManager.ConnectionStrings["TelroZa.Properties.Settings.DraleVelConnectionString"].ConnectionString)
		{
		}

		public ParceiroRuralDataContext(string connection) :
				base(Conectar(connection), mappingSource)
		{
		}

		public ParceiroRuralDataContext(IDbConnection connection) :
				base(connection, mappingSource)
		{
		}

		public ParceiroRuralDataContext(string connection, MappingSource mappingSource) :
				base(connection, mappingSource)
		{
		}

		public ParceiroRuralDataContext(IDbConnection connection, MappingSource mappingSource) :
				base(connection, mappingSource)
		{
		}

		public System.Data.Linq.Table<AnaliseCelulaDigitacaoAnexo> AnaliseCelulaDigitacaoAnexos
		{
			get
			{
				return this.GetTable<AnaliseCelulaDigitacaoAnexo>();
			}
		}

		public System.Data.Linq.Table<AnaliseCelulaDigitacao> AnaliseCelulaDigitacaos
		{
			get
			{
				return this.GetTable<AnaliseCelulaDigitacao>();
			}
		}

		public System.Data.Linq.Table<AnaliseSuregAnexoMotivoAnexo> AnaliseSuregAnexoMotivoAnexos
		{
			get
			{
				return this.GetTable<AnaliseSuregAnexoMotivoAnexo>();
			}
		}

		public System.Data.Linq.Table<AnaliseSuregAnexo> AnaliseSuregAnexos
		{
			get
			{
				return this.GetTable<AnaliseSuregAnexo>();
			}
		}

		public System.Data.Linq.Table<AnaliseSuregSistemaDeProducao> AnaliseSuregSistemaDeProducaos
		{
			get
			{
				return this.GetTable<AnaliseSuregSistemaDeProducao>();
			}
		}

		public System.Data.Linq.Table<AnaliseSureg> AnaliseSuregs
		{
			get
			{
				return this.GetTable<AnaliseSureg>();
			}
		}

		public System.Data.Linq.Table<AnaliseTecnicaAnexo> AnaliseTecnicaAnexos
		{
			get
			{
				return this.GetTable<AnaliseTecnicaAnexo>();
			}
		}

		public System.Data.Linq.Table<AnaliseTecnicaMatricula> AnaliseTecnicaMatriculas
		{
			get
			{
				return this.GetTable<AnaliseTecnicaMatricula>();
			}
		}

		public System.Data.Linq.Table<AnexoNecessario> AnexoNecessarios
		{
			get
			{
				return this.GetTable<AnexoNecessario>();
			}
		}

		public System.Data.Linq.Table<AnexoSuprimido> AnexoSuprimidos
		{
			get
			{
				return this.GetTable<AnexoSuprimido>();
			}
		}

		public System.Data.Linq.Table<Anexo> Anexos
		{
			get
			{
				return this.GetTable<Anexo>();
			}
		}

		public System.Data.Linq.Table<Arquivo> Arquivos
		{
			get
			{
				return this.GetTable<Arquivo>();
			}
		}

		public System.Data.Linq.Table<Assinante> Assinantes
		{
			get
			{
				return this.GetTable<Assinante>();
			}
		}

		public System.Data.Linq.Table<AssociadoMundoAtual> AssociadoMundoAtuals
		{
			get
			{
				return this.GetTable<AssociadoMundoAtual>();
			}
		}

		public System.Data.Linq.Table<AssociadoUtilizouInsumosMelririoMundoAtual> AssociadoUtilizouInsumosMelririoMundoAtuals
		{
			get
			{
				return this.GetTable<AssociadoUtilizouInsumosMelririoMundoAtual>();
			}
		}

		public System.Data.Linq.Table<Associado> Associados
		{
			get
			{
				return this.GetTable<Associado>();
			}
		}

		public System.Data.Linq.Table<Avalista> Avalistas
		{
			get
			{
				return this.GetTable<Avalista>();
			}
		}

		public System.Data.Linq.Table<Campo> Campos
		{
			get
			{
				return this.GetTable<Campo>();
			}
		}

		public System.Data.Linq.Table<CapacidadeDePagamento> CapacidadeDePagamentos
		{
			get
			{
				return this.GetTable<CapacidadeDePagamento>();
			}
		}

		public System.Data.Linq.Table<ChequeDevolvido> ChequeDevolvidos
		{
			get
			{
				return this.GetTable<ChequeDevolvido>();
			}
		}

		public System.Data.Linq.Table<Cidade> Cidades
		{
			get
			{
				return this.GetTable<Cidade>();
			}
		}

		public System.Data.Linq.Table<CienteDoRepositorio> CienteDoRepositorios
		{
			get
			{
				return this.GetTable<CienteDoRepositorio>();
			}
		}

		public System.Data.Linq.Table<Colaborador> Colaboradors
		{
			get
			{
				return this.GetTable<Colaborador>();
			}
		}

		public System.Data.Linq.Table<ConfiguracaoPrioridadeAnalise> ConfiguracaoPrioridadeAnalises
		{
			get
			{
				return this.GetTable<ConfiguracaoPrioridadeAnalise>();
			}
		}

		public System.Data.Linq.Table<Configuracao> Configuracaos
		{
			get
			{
				return this.GetTable<Configuracao>();
			}
		}

		public System.Data.Linq.Table<DadosDaProposta> DadosDaPropostas
		{
			get
			{
				return this.GetTable<DadosDaProposta>();
			}
		}

		public System.Data.Linq.Table<DeclaracaoVinculada> DeclaracaoVinculadas
		{
			get
			{
				return this.GetTable<DeclaracaoVinculada>();
			}
		}

		public System.Data.Linq.Table<DossieFisico> DossieFisicos
		{
			get
			{
				return this.GetTable<DossieFisico>();
			}
		}

		public System.Data.Linq.Table<Empreendimento> Empreendimentos
		{
			get
			{
				return this.GetTable<Empreendimento>();
			}
		}

		public System.Data.Linq.Table<Finalidade> Finalidades
		{
			get
			{
				return this.GetTable<Finalidade>();
			}
		}

		public System.Data.Linq.Table<Garantia> Garantias
		{
			get
			{
				return this.GetTable<Garantia>();
			}
		}

		public System.Data.Linq.Table<HistoricoAnaliseCoordenador> HistoricoAnaliseCoordenadors
		{
			get
			{
				return this.GetTable<HistoricoAnaliseCoordenador>();
			}
		}

		public System.Data.Linq.Table<HistoricoAnaliseSureg> HistoricoAnaliseSuregs
		{
			get
			{
				return this.GetTable<HistoricoAnaliseSureg>();
			}
		}

		public System.Data.Linq.Table<HistoricoAnaliseTecnica> HistoricoAnaliseTecnicas
		{
			get
			{
				return this.GetTable<HistoricoAnaliseTecnica>();
			}
		}

		public System.Data.Linq.Table<HistoricoCapacidadeDePagamento> HistoricoCapacidadeDePagamentos
		{
			get
			{
				return this.GetTable<HistoricoCapacidadeDePagamento>();
			}
		}

		public System.Data.Linq.Table<HistoricoKit> HistoricoKits
		{
			get
			{
				return this.GetTable<HistoricoKit>();
			}
		}

		public System.Data.Linq.Table<HistoricoProposta> HistoricoPropostas
		{
			get
			{
				return this.GetTable<HistoricoProposta>();
			}
		}

		public System.Data.Linq.Table<Historico> Historicos
		{
			get
			{
				return this.GetTable<Historico>();
			}
		}

		public System.Data.Linq.Table<KitAnexo> KitAnexos
		{
			get
			{
				return this.GetTable<KitAnexo>();
			}
		}

		public System.Data.Linq.Table<Kit> Kits
		{
			get
			{
				return this.GetTable<Kit>();
			}
		}

		public System.Data.Linq.Table<Log> Logs
		{
			get
			{
				return this.GetTable<Log>();
			}
		}

		public System.Data.Linq.Table<MatriculaSuprimida> MatriculaSuprimidas
		{
			get
			{
				return this.GetTable<MatriculaSuprimida>();
			}
		}

		public System.Data.Linq.Table<Matricula> Matriculas
		{
			get
			{
				return this.GetTable<Matricula>();
			}
		}

		public System.Data.Linq.Table<Mensagem> Mensagems
		{
			get
			{
				return this.GetTable<Mensagem>();
			}
		}

		public System.Data.Linq.Table<MotivoAnexoPendente> MotivoAnexoPendentes
		{
			get
			{
				return this.GetTable<MotivoAnexoPendente>();
			}
		}

		public System.Data.Linq.Table<MotivoAnexo> MotivoAnexos
		{
			get
			{
				return this.GetTable<MotivoAnexo>();
			}
		}

		public System.Data.Linq.Table<MotivoDeDevolucaoDaAnaliseSureg> MotivoDeDevolucaoDaAnaliseSuregs
		{
			get
			{
				return this.GetTable<MotivoDeDevolucaoDaAnaliseSureg>();
			}
		}

		public System.Data.Linq.Table<Movimentacao> Movimentacaos
		{
			get
			{
				return this.GetTable<Movimentacao>();
			}
		}

		public System.Data.Linq.Table<Oficio> Oficios
		{
			get
			{
				return this.GetTable<Oficio>();
			}
		}

		public System.Data.Linq.Table<ParcelaDeVencimento> ParcelaDeVencimentos
		{
			get
			{
				return this.GetTable<ParcelaDeVencimento>();
			}
		}

		public System.Data.Linq.Table<PendenciaAnexo> PendenciaAnexos
		{
			get
			{
				return this.GetTable<PendenciaAnexo>();
			}
		}

		public System.Data.Linq.Table<PendenciaDeAnexoNecessario> PendenciaDeAnexoNecessarios
		{
			get
			{
				return this.GetTable<PendenciaDeAnexoNecessario>();
			}
		}

		public System.Data.Linq.Table<PrePropostaDoLojista> PrePropostaDoLojistas
		{
			get
			{
				return this.GetTable<PrePropostaDoLojista>();
			}
		}

		public System.Data.Linq.Table<PropostaAnexo> PropostaAnexos
		{
			get
			{
				return this.GetTable<PropostaAnexo>();
			}
		}

		public System.Data.Linq.Table<Proposta> Propostas
		{
			get
			{
				return this.GetTable<Proposta>();
			}
		}

		public System.Data.Linq.Table<RegimeDeCriacao> RegimeDeCriacaos
		{
			get
			{
				return this.GetTable<RegimeDeCriacao>();
			}
		}

		public System.Data.Linq.Table<RenovacaoSimplificada> RenovacaoSimplificadas
		{
			get
			{
				return this.GetTable<RenovacaoSimplificada>();
			}
		}

		public System.Data.Linq.Table<Resposta> Respostas
		{
			get
			{
				return this.GetTable<Resposta>();
			}
		}

		public System.Data.Linq.Table<RevendaAnexo> RevendaAnexos
		{
			get
			{
				return this.GetTable<RevendaAnexo>();
			}
		}

		public System.Data.Linq.Table<Revenda> Revendas
		{
			get
			{
				return this.GetTable<Revenda>();
			}
		}

		public System.Data.Linq.Table<SistemaDeProducao> SistemaDeProducaos
		{
			get
			{
				return this.GetTable<SistemaDeProducao>();
			}
		}

		public System.Data.Linq.Table<TecnicoAgronomo> TecnicoAgronomos
		{
			get
			{
				return this.GetTable<TecnicoAgronomo>();
			}
		}

		public System.Data.Linq.Table<TipoDeInstrumentoDeCredito> TipoDeInstrumentoDeCreditos
		{
			get
			{
				return this.GetTable<TipoDeInstrumentoDeCredito>();
			}
		}

		public System.Data.Linq.Table<TipoDeSeguro> TipoDeSeguros
		{
			get
			{
				return this.GetTable<TipoDeSeguro>();
			}
		}

		public System.Data.Linq.Table<TipoEmprestimo> TipoEmprestimos
		{
			get
			{
				return this.GetTable<TipoEmprestimo>();
			}
		}

		public System.Data.Linq.Table<TipoGarantia> TipoGarantias
		{
			get
			{
				return this.GetTable<TipoGarantia>();
			}
		}

		public System.Data.Linq.Table<TipoPendencia> TipoPendencias
		{
			get
			{
				return this.GetTable<TipoPendencia>();
			}
		}

		public System.Data.Linq.Table<TipoSubcultura> TipoSubculturas
		{
			get
			{
				return this.GetTable<TipoSubcultura>();
			}
		}

		public System.Data.Linq.Table<UnidadeAtendimento> UnidadeAtendimentos
		{
			get
			{
				return this.GetTable<UnidadeAtendimento>();
			}
		}

		public System.Data.Linq.Table<UsuarioUnidadeAtendimento> UsuarioUnidadeAtendimentos
		{
			get
			{
				return this.GetTable<UsuarioUnidadeAtendimento>();
			}
		}

		public System.Data.Linq.Table<Usuario> Usuarios
		{
			get
			{
				return this.GetTable<Usuario>();
			}
		}

		private static IDbConnection Conectar(string connection)
		{
			return FabricaDeConexao != null ? FabricaDeConexao(connection) : new System.Data.SqlClient.SqlConnection(connection);
		}
	}
}

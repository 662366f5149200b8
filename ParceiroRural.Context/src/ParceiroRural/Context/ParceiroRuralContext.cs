/*
 * An Entity Framework 6 context that maps the domain entity types, one per DbSet property, and
 * opens its database through a named connection string passed to its base class. Every command it
 * issues may run for up to an hour. Both the synchronous and the asynchronous save catch
 * optimistic concurrency conflicts. On a conflict they copy the current database values into each
 * failing entry's original values and save again, so the values held in this context overwrite the
 * competing change. Callers that use the IParceiroRuralContext interface reach the same Database
 * object through an explicit interface member.
 */
using IronBug.Context;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosSuprimidos;
using ParceiroRural.Domain.Arquivos;
using ParceiroRural.Domain.Assinantes;
using ParceiroRural.Domain.Autenticacao;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
using ParceiroRural.Domain.DeclaracoesVinculadas;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.EmpresasDePericia;
using ParceiroRural.Domain.EmpresasDeRevenda;
using ParceiroRural.Domain.Esforcos;
using ParceiroRural.Domain.Excecoes;
using ParceiroRural.Domain.Feriados;
using ParceiroRural.Domain.Finalidades;
using ParceiroRural.Domain.FontesDeRecurso;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.GruposEconomicos;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Hipotecas;
using ParceiroRural.Domain.InformativosDeCreditoRotativo;
using ParceiroRural.Domain.Intervenientes;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Logs;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.MotivosDeDevolucao;
using ParceiroRural.Domain.MundoAtual;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.Permissoes;
using ParceiroRural.Domain.PerguntasFrequentes;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Proagros;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.RegimesDeCriacao;
using ParceiroRural.Domain.Regioes;
using ParceiroRural.Domain.Repositorios;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SistemasDeProducao;
using ParceiroRural.Domain.SystemLogs;
using ParceiroRural.Domain.Protec;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.TermosDeQuitacao;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using ParceiroRural.Domain.TiposDeEmprestimos;
using ParceiroRural.Domain.TiposDeLimite;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Reflection;
using System.Threading.Tasks;
using ParceiroRural.Domain.TiposDeCultura;
using ParceiroRural.Domain.TecnologiaDoTipoDeCulturas;
using ParceiroRural.Domain.AnexosDaMatricula;
using ParceiroRural.Domain.AnalisesTecnica;

namespace ParceiroRural.Context
{
    /// <summary>
    /// The base type is fully qualified because both IronBug.Context and System.Data.Entity are
    /// imported, and a bare DbContext could then bind to either namespace. Sealed, so the save and
    /// retry behaviour below cannot be changed in a subclass, and every instance keeps the same
    /// timeout and connection name.
    /// </summary>
    public sealed class ParceiroRuralContext : IronBug.Context.DbContext, IParceiroRuralContext
    {
        /// <summary>
        /// The literal is passed unchanged to the base constructor. Renaming it requires a matching
        /// entry in whatever configuration the base class resolves the name against. Otherwise the
        /// context cannot reach its database.
        /// </summary>
        public ParceiroRuralContext()
            : base(@"TelroZa.Properties.Settings.DraleVelConnectionString")
        {
            // Database.CommandTimeout is in seconds, so 3600 gives each command this instance
            // issues up to one hour before the provider abandons it. The setting lives on this
            // instance only, so it is applied again for every new context. A null value would fall
            // back to the provider's default.
            Database.CommandTimeout = 3600;
        }

        /// <summary>
        /// Each public DbSet property with a setter is found by EF6 when the model is built. Its
        /// entity type becomes part of the model, and EF6 fills the property when the context is
        /// created, so callers never assign these sets themselves. Adding an entity to the model
        /// means adding a property like these. Removing one takes its type out of the model unless
        /// another mapped type still reaches it through a navigation.
        /// </summary>
        public DbSet<Associado> Associados { get; set; }
        public DbSet<Avalista> Avalistas { get; set; }
        public DbSet<RegimeDeCriacao> RegimesDeCricao { get; set; }
        public DbSet<Proposta> Propostas { get; set; }
        public DbSet<DadosDaProposta> DadosDaPropostas { get; set; }
        public DbSet<SistemaDeProducao> SistemasDeProducao { get; set; }
        public DbSet<Campo> Campos { get; set; }
        public DbSet<AnexoNecessario> AnexosNecessarios { get; set; }
        public DbSet<TipoDeGarantia> TiposDeGarantia { get; set; }
        public DbSet<Bacen> Bacens { get; set; }
        public DbSet<CodigoTipoDeRecurso> CodigosTipoDeRecurso { get; set; }
        public DbSet<TipoDeSeguro> TiposDeSeguro { get; set; }
        public DbSet<TipoDeCultura> TiposDeCultura { get; set; }
        public DbSet<TipoDeSubcultura> TiposDeSubcultura { get; set; }
        public DbSet<FonteDeRecurso> FontesDeRecurso { get; set; }
        public DbSet<FonteDeRecursoTipoEmprestimo> FontesDeRecursoTipoEmprestimo { get; set; }
        public DbSet<TipoDeEmprestimo> TiposDeEmprestimo { get; set; }
        public DbSet<IndexadorDeJuros> IndexadoresDeJuros { get; set; }
        public DbSet<Rateio> Rateios { get; set; }
        public DbSet<DebitoDeRateio> DebitosDeRateio { get; set; }
        public DbSet<Anexo> Anexos { get; set; }
        public DbSet<AnaliseCelulaDigitacao> AnalisesCelulaDigitacao { get; set; }
        public DbSet<AnaliseCelulaDigitacaoAnexo> AnalisesCelulaDigitacaoAnexo { get; set; }
        public DbSet<Usuario> Usuarios { get; set; }
        public DbSet<AssociadoMundoAtual> AssociadosDoMundoAtual { get; set; }
        public DbSet<ChequeDevolvido> ChequesDevolvidos { get; set; }
        public DbSet<TecnicoAgronomo> TecnicosAgronomos { get; set; }
        public DbSet<EmpresaDePericia> EmpresasDePericia { get; set; }
        public DbSet<UnidadeDeAtendimento> UnidadesDeAtendimento { get; set; }
        public DbSet<Telefone> Telefones { get; set; }
        public DbSet<UsuarioUnidadeDeAtendimento> UsuariosUnidadeDeAtendimento { get; set; }
        public DbSet<AnaliseSureg> AnalisesSureg { get; set; }
        public DbSet<AnaliseSuregAnexo> AnalisesSuregAnexo { get; set; }
        public DbSet<PendenciaAnexo> PendenciasDoAnexo { get; set; }
        public DbSet<TipoDePendencia> TiposDePendencia { get; set; }
        public DbSet<Configuracao> Configuracoes { get; set; }
        public DbSet<Proagro> Proagros { get; set; }
        public DbSet<Colaborador> Colaboradores { get; set; }
        public DbSet<ColaboradorPerfil> ColaboradorPerfis { get; set; }
        public DbSet<Vendedor> Vendedores { get; set; }
        public DbSet<EmpresaDeRevenda> EmpresasDeRevenda { get; set; }
        public DbSet<EventoProagro> EventosProagro { get; set; }
        public DbSet<TipoDeLimite> TiposDeLimite { get; set; }
        public DbSet<DeclaracaoDeResponsabilidadeAmbiental> DeclaracoesDeResponsabilidadeAmbiental { get; set; }
        public DbSet<Revenda> Revendas { get; set; }
        public DbSet<RevendaAnexo> RevendasAnexos { get; set; }
        public DbSet<Empreendimento> Empreendimentos { get; set; }
        public DbSet<PreAprovado> PreAprovados { get; set; }
        public DbSet<ProagroSolicitacao> ProagrosSolicitacao { get; set; }
        public DbSet<ProagroAnexo> ProagrosAnexo { get; set; }
        public DbSet<ProagroSolicitacaoDesistencia> ProagrosSolicitacaoDeDesistencia { get; set; }
        public DbSet<ProagroSolicitacaoDesistenciaAnexo> ProagrosSolicitacaoDesistenciaAnexo { get; set; }
        public DbSet<ProagroComplementoGerenteTecnico> ProagrosComplementoGerenteTecnico { get; set; }
        public DbSet<PendenciaDeAnexoNecessario> PendenciasDeAnexosNecessarios { get; set; }
        public DbSet<CodigoDeExcecaoPelaCultura> CodigosDeExcecaoPelaCultura { get; set; }
        public DbSet<PreFormalisticaBndes> PreFormalisticasBndes { get; set; }
        public DbSet<ApontamentoDaPrimeiraAnaliseNaGopBndes> ApontamentosDaPrimeiraAnaliseNaGopBndes { get; set; }
        public DbSet<ApontamentoDaSegundaAnaliseNaGopBndes> ApontamentosDaSegundaAnaliseNaGopBndes { get; set; }
        public DbSet<Regiao> Regioes { get; set; }
        public DbSet<Log> Logs { get; set; }
        public DbSet<AssociadoSocioambientalEmbargado> AssociadosSocioambientalEmbargados { get; set; }
        public DbSet<AssociadoSocioambientalElegivel> AssociadosSocioambientalElegiveis { get; set; }
        public DbSet<OfertaPronta> OfertasProntas { get; set; }
        public DbSet<AnexoDaOfertaPronta> AnexosDaOfertaPronta { get; set; }
        public DbSet<CienteDoRepositorio> CientesDoRepositorio { get; set; }
        public DbSet<Mensagem> Mensagens { get; set; }
        public DbSet<MensagemDaPrePropostaDoLojista> MensagensDaPrePropostaDoLojista { get; set; }
        public DbSet<TipoDeInstrumentoDeCredito> TiposDeInstrumentoDeCredito { get; set; }
        public DbSet<Oficio> Oficios { get; set; }
        public DbSet<Cidade> Cidades { get; set; }
        public DbSet<Esforco> Esforcos { get; set; }
        public DbSet<Cargo> Cargos { get; set; }
        public DbSet<ConfiguracaoPrioridadeAnalise> ConfiguracoesPrioridadeAnalise { get; set; }
        public DbSet<MotivoAnexo> MotivosAnexo { get; set; }
        public DbSet<AnaliseTecnicaMatricula> AnalisesTecnicaMatricula { get; set; }
        public DbSet<Matricula> Matriculas { get; set; }
        public DbSet<ParcelaDeVencimento> ParcelasDeVencimento { get; set; }
        public DbSet<GrupoEconomico> GruposEconomicos { get; set; }
        public DbSet<GrupoEconomicoAssociado> GruposEconomicosAssociado { get; set; }
        public DbSet<Resposta> Respostas { get; set; }
        public DbSet<CapacidadeDePagamento> CapacidadesDePagamento { get; set; }
        public DbSet<Garantia> Garantias { get; set; }
        public DbSet<KitAnexo> KitsAnexo { get; set; }
        public DbSet<MensagemParaAssociado> MensagensParaAssociado { get; set; }
        public DbSet<MensagemParaTecnico> MensagensParaTecnico { get; set; }
        public DbSet<MensagemParaGerente> MensagensParaGerente { get; set; }
        public DbSet<MensagemParaLojista> MensagensParaLojista { get; set; }
        public DbSet<Apontamento> Apontamentos { get; set; }
        public DbSet<Kit> Kits { get; set; }
        public DbSet<HistoricoKit> HistoricosKit { get; set; }
        public DbSet<RecursoLiberado> RecursosLiberados { get; set; }
        public DbSet<AnexoNecessarioTipoGarantia> AnexoNecessarioTiposDeGarantia { get; set; }
        public DbSet<AnexoNecessarioTipoEmprestimo> AnexoNecessarioTiposDeEmprestimo { get; set; }
        public DbSet<PropostaAnexo> PropostaAnexos { get; set; }
        public DbSet<Historico> Historicos { get; set; }
        public DbSet<PropostaApontamento> PropostasApontamentos { get; set; }
        public DbSet<ParecerDoAnexoDoRecursoLiberado> PareceresDoAnexoDoRecursoLiberado { get; set; }
        public DbSet<HistoricoDoRecursoLiberado> HistoricosDoRecursoLiberado { get; set; }
        public DbSet<Excecao> Excecoes { get; set; }
        public DbSet<Avaliacao> Avaliacoes { get; set; }
        public DbSet<Comprometimento> Comprometimentos { get; set; }
        public DbSet<DisponivelParaLiberacao> DisponiveisParaLiberacao { get; set; }
        public DbSet<LimiteDoCartao> LimitesDoCartao { get; set; }
        public DbSet<CategoriaDoRepositorio> CategoriasDoRepositorio { get; set; }
        public DbSet<DeclaracaoVinculada> DeclaracoesVinculdadas { get; set; }
        public DbSet<LimiteDeCreditoMundoAtual> LimitesDeCreditoMundoAtual { get; set; }
        public DbSet<HistoricoAnaliseSureg> HistoricosAnaliseSureg { get; set; }
        public DbSet<HistoricoAnaliseSuregAnexo> HistoricosAnaliseSuregAnexo { get; set; }
        public DbSet<ParecerDoAnexoDoDossie> PareceresDoAnexoDoDossie { get; set; }
        public DbSet<HistoricoDaProposta> HistoricosDaProposta { get; set; }
        public DbSet<AnaliseTecnica> AnalisesTecnicas { get; set; }
        public DbSet<HistoricoDaAnaliseTecnica> HistoricoDasAnalisesTecnicas { get; set; }
        public DbSet<DossieFisico> DossiesFisicos { get; set; }
        public DbSet<PessoaPoliticamenteExposta> PessoasPoliticamenteExpostas { get; set; }
        public DbSet<AgrupamentoDeAnexoNecessario> AgrupamentosDeAnexoNecessario { get; set; }
        public DbSet<AnaliseTecnicaAnexo> AnalisesTecnicasAnexo { get; set; }
        public DbSet<AnexoSuprimido> AnexosSuprimidos { get; set; }
        public DbSet<MatriculaSuprimida> MatriculasSuprimidas  { get; set; }
        public DbSet<RenovacaoSimplificada> RenovacoesSimplificadas { get; set; }
        public DbSet<Feriado> Feriados { get; set; }
        public DbSet<FeriadoMovel> FeriadosMoveis { get; set; }
        public DbSet<Arquivo> Arquivos { get; set; }
        public DbSet<ArquivoKit> ArquivosDoKit { get; set; }
        public DbSet<Permissao> Permissoes { get; set; }
        public DbSet<TentativaDeAcesso> TentativasDeAcesso { get; set; }
        public DbSet<DocumentoDaFormalizacaoAnexo> DocumentosDaFormalizacaoAnexo { get; set; }
        public DbSet<Menu> Menus { get; set; }
        public DbSet<AcessoAPerguntaFrequente> AcessoAPerguntasFrequentes { get; set; }
        public DbSet<PerguntaFrequente> PerguntasFrequentes { get; set; }
        public DbSet<Repositorio> Repositorios { get; set; }
        public DbSet<AcessoAoRepositorio> AcessosAoRepositorio { get; set; }
        public DbSet<TipoDeSolo> TiposDeSolo { get; set; }
        public DbSet<TipoDeCultivar> TiposDeCultivar { get; set; }
        public DbSet<TipoDeManejo> TiposDeManejo { get; set; }
        public DbSet<TipoDeAdDoSolo> TiposDeAdDoSolo { get; set; }
        public DbSet<PrePropostaDoLojista> PrePropostasDoLojista { get; set; }
        public DbSet<HistoricoDaPrePropostaDoLojista> HistoricosDaPrePropostaDoLojista { get; set; }
        public DbSet<Lojista> Lojistas { get; set; }
        public DbSet<ParecerDoLojista> PareceresDoLojista { get; set; }
        public DbSet<AnexoDaPrePropostaDoLojista> AnexosDaPrePropostaDoLojista { get; set; }
        public DbSet<Loja> Lojas { get; set; }
        public DbSet<AnexoPreFormalisticaBndes> AnexosPreFormalisticaBndes { get; set; }
        public DbSet<InformativoDeCreditoRotativo> InformativosDeCreditoRotativo { get; set; }
        public DbSet<TermoDeQuitacao> TermosDeQuitacao { get; set; }
        public DbSet<Beneficiario> Beneficiarios { get; set; }
        public DbSet<DividaLiquidada> DividasLiquidadas { get; set; }
        public DbSet<Registro> Registros { get; set; }
        public DbSet<AnaliseCoordenador> AnalisesCoordenador { get; set; }
        public DbSet<HistoricoAnaliseCoordenador> HistoricosAnaliseCoordenador { get; set; }
        public DbSet<AnaliseSuregAnexoMotivoAnexo> AnalisesSuregAnexoMotivoAnexo { get; set; }
        public DbSet<HistoricoDaCapacidadeDePagamento> HistoricosDaCapacidadeDePagamento { get; set; }
        public DbSet<SeguroProagro> SegurosProagro { get; set; }
        public DbSet<AnexoDoSeguroProagro> AnexosDoSeguroProagro { get; set; }
        public DbSet<ParecerDoSeguroProagro> PareceresDoSeguroProagro { get; set; }
        public DbSet<HistoricoDoSeguroProagro> HistoricosDoSeguroProagro { get; set; }
        public DbSet<SeguroProagroAcionado> SegurosProagroAcionado { get; set; }
        public DbSet<ProcessoDeDesistenciaDoSeguroProagro> ProcessosDeDesistenciaDoSeguroProagro { get; set; }
        public DbSet<AssociadoUtilizouInsumosMelririoMundoAtual> AssociadosUtilizouInsumosMelririoMundoAtual { get; set; }
        public DbSet<Movimentacao> Movimentacoes { get; set; }
        public DbSet<Timeline> Timelines { get; set; }
        public DbSet<CedulaDoProdutorRural> CedulasDeProdutorRural { get; set; }
        public DbSet<TipoDeCulturaDaCedulaDoProdutorRural> TiposDeCulturaDaCedulaDeProdutorRural { get; set; }
        public DbSet<TipoDeAnimalDaCedulaDoProdutorRural> TiposDeAnimaisDaCedulaDeProdutorRural { get; set; }
        public DbSet<TipoDeMedidaDaCedulaDoProdutorRural> TiposDeMedidaDaCedulaDeProdutorRural { get; set; }
        public DbSet<Finalidade> Finalidades { get; set; }
        public DbSet<MotivoDeDevolucao> MotivosDeDevolucao { get; set; }
        public DbSet<MotivoDeDevolucaoDaAnaliseSureg> MotivosDeDevolucaoDaAnaliseSureg { get; set; }
        public DbSet<SystemLog> SystemLogs { get; set; }
        public DbSet<Assinante> Assinantes { get; set; }
        public DbSet<Hipoteca> Hipotecas { get; set; }
        public DbSet<GrauDaHipoteca> GrausDaHipoteca { get; set; }
        public DbSet<Interveniente> Intervenientes { get; set; }
        public DbSet<SessaoDoUsuario> SessoesDoUsuario { get; set; }
        public DbSet<TecnologiaDoTipoDeCultura> TecnologiasDoTipoDeCultura { get; set; }
        public DbSet<RespostaDoCriador> RespostasDoCriador { get; set; }
        public DbSet<AnexoDaMatricula> AnexosDaMatricula { get; set; }

        /// <summary>
        /// Like every other set in this class, this one puts its entity type into the model. The
        /// blank line above it has no effect on mapping.
        /// </summary>
        public DbSet<CategoriaDoAnexo> CategoriasDoAnexo { get; set; }

        /// <summary>
        /// Assembly.GetExecutingAssembly returns the assembly that contains the running method.
        /// Because this body is compiled into this class, the result is the assembly that holds
        /// ParceiroRuralContext. The base class gets that assembly through this override, so moving
        /// the class into a different assembly changes what the base receives.
        /// </summary>
        protected override Assembly ContextAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
        
        /// <summary>
        /// The override keeps the normal base save but adds a recovery path for optimistic
        /// concurrency conflicts. It returns the number of state entries written, as the base
        /// method does. Only DbUpdateConcurrencyException is caught. Validation and other update
        /// errors reach the caller unchanged.
        /// </summary>
        public override int SaveChanges()
        {
            try
            {
                return base.SaveChanges();
            }
            catch (DbUpdateConcurrencyException ex)
            {
                // ex.Entries holds the tracked entries whose update or delete matched no row
                // because the stored concurrency values no longer equalled the values this context
                // loaded. Only these entries are refreshed. Other pending changes are left as they
                // were for the retry.
                foreach (var entry in ex.Entries)
                {
                    // Example: a Proposta is loaded while its concurrency column holds A. Another
                    // process then saves it with B, and this context saves its edit with WHERE
                    // column = A. That matches zero rows and throws. Copying the database values
                    // into OriginalValues makes the next attempt use WHERE column = B. The row
                    // then matches, and the current values held here are written over the other
                    // process's change.
                    entry.OriginalValues.SetValues(entry.GetDatabaseValues());
                }

                // The retry calls this override again, not base.SaveChanges. A conflict that
                // arrives again during the retry therefore goes through the same refresh and save.
                // The call only returns once a save finally succeeds without a conflict or throws
                // some other exception.
                return SaveChanges();
            }
        }

        /// <summary>
        /// The asynchronous twin of SaveChanges, with the same catch, refresh and retry steps. Any
        /// change made to how conflicts are resolved should be kept the same in both methods.
        /// Otherwise synchronous and asynchronous callers would see different results for the same
        /// conflict.
        /// </summary>
        public override async Task<int> SaveChangesAsync()
        {
            try
            {
                // The base task is awaited inside the try block. This makes its
                // DbUpdateConcurrencyException come out here and reach the catch below. Returning
                // the task without awaiting it would let the exception pass through to the caller
                // with no retry.
                return await base.SaveChangesAsync();
            }
            catch (DbUpdateConcurrencyException ex)
            {
                foreach (var entry in ex.Entries)
                {
                    // Each database read is awaited before the loop moves on. EF6 does not allow a
                    // second operation on the same context while an asynchronous one is still
                    // running. For that reason the refreshes run one after another and cannot be
                    // started together.
                    entry.OriginalValues.SetValues(await entry.GetDatabaseValuesAsync());
                }

                // As in the synchronous version, the retry awaits this override and not the base
                // method. Further conflicts are resolved the same way before the returned count
                // reaches the caller.
                return await SaveChangesAsync();
            }
        }

        /// <summary>
        /// Explicitly implements the interface's Database member by returning the Database
        /// inherited from the base context. Code that holds only the interface therefore sees the
        /// same object whose CommandTimeout the constructor set. Changing this to a new Database
        /// instance would lose that setting for interface callers.
        /// </summary>
        Database IParceiroRuralContext.Database => Database;
    }
}

/*
 * Declares the data-access contract for the domain: one Entity Framework 6 DbSet per persisted
 * entity type, plus the Database handle and the two save methods. Callers query and stage changes
 * through the sets, then call SaveChanges or SaveChangesAsync to write the pending changes in one
 * call. In an implementation backed by a DbContext, every set shares that context's change
 * tracker, so changes staged through different sets are saved together by one save call. The using
 * directives bring in the namespaces of most entity types; the rest are named with a partial or
 * full namespace qualifier instead.
 */
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosDaMatricula;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosSuprimidos;
using ParceiroRural.Domain.Autenticacao;
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.EmpresasDePericia;
using ParceiroRural.Domain.EmpresasDeRevenda;
using ParceiroRural.Domain.Esforcos;
using ParceiroRural.Domain.Excecoes;
using ParceiroRural.Domain.FontesDeRecurso;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.GruposEconomicos;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.MundoAtual;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.Proagros;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.RegimesDeCriacao;
using ParceiroRural.Domain.Repositorios;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.SistemasDeProducao;
using ParceiroRural.Domain.TermosDeQuitacao;
using ParceiroRural.Domain.TiposDeEmprestimos;
using ParceiroRural.Domain.TiposDeLimite;
using System.Data.Entity;
using System.Threading.Tasks;
using ParceiroRural.Domain.TiposDeCultura;
using ParceiroRural.Domain.TecnologiaDoTipoDeCulturas;
using ParceiroRural.Domain.SystemLogs;
using ParceiroRural.Domain.Finalidades;
using ParceiroRural.Domain.MotivosDeDevolucao;
using ParceiroRural.Domain.Assinantes;
using ParceiroRural.Domain.Hipotecas;
using ParceiroRural.Domain.Intervenientes;
using ParceiroRural.Domain.Protec;

namespace ParceiroRural.Domain.Context
{
    /// <summary>
    /// Code that takes this interface instead of a concrete context can be given any
    /// implementation, including a test double. Any member added here must also be added to every
    /// implementing class, or that class will not compile.
    /// </summary>
    public interface IParceiroRuralContext
    {
        /// <summary>
        /// Each DbSet is both a LINQ query root and the place to stage changes. A query runs
        /// against the database only when it is enumerated, for example by ToList or First. Add,
        /// Remove and Attach only mark entities in the change tracker, so nothing reaches the
        /// database until one of the save methods below runs.
        /// </summary>
        DbSet<Associado> Associados { get; set; }
        /// <summary>
        /// Every set except Menus has a setter, so an implementation or a test can assign a
        /// replacement set, such as an in-memory fake, through this interface.
        /// </summary>
        DbSet<Avalista> Avalistas { get; set; }
        /// <summary>
        /// Callers reach this set as RegimesDeCricao, spelled as declared here, while its entity
        /// type RegimeDeCriacao comes from the imported RegimesDeCriacao namespace.
        /// </summary>
        DbSet<RegimeDeCriacao> RegimesDeCricao { get; set; }
        DbSet<Proposta> Propostas { get; set; }
        DbSet<DadosDaProposta> DadosDaPropostas { get; set; }
        DbSet<SistemaDeProducao> SistemasDeProducao { get; set; }
        DbSet<Campo> Campos { get; set; }
        DbSet<AnexoNecessario> AnexosNecessarios { get; set; }
        DbSet<TipoDeGarantia> TiposDeGarantia { get; set; }
        DbSet<CodigoTipoDeRecurso> CodigosTipoDeRecurso { get; set; }
        DbSet<TipoDeSeguro> TiposDeSeguro { get; set; }
        DbSet<TipoDeCultura> TiposDeCultura { get; set; }
        DbSet<TipoDeSubcultura> TiposDeSubcultura { get; set; }
        DbSet<FonteDeRecurso> FontesDeRecurso { get; set; }
        DbSet<FonteDeRecursoTipoEmprestimo> FontesDeRecursoTipoEmprestimo { get; set; }
        DbSet<TipoDeEmprestimo> TiposDeEmprestimo { get; set; }
        DbSet<IndexadorDeJuros> IndexadoresDeJuros { get; set; }
        DbSet<Rateio> Rateios { get; set; }
        DbSet<DebitoDeRateio> DebitosDeRateio { get; set; }
        DbSet<Anexo> Anexos { get; set; }
        DbSet<AnaliseCelulaDigitacao> AnalisesCelulaDigitacao { get; set; }
        DbSet<AnaliseCelulaDigitacaoAnexo> AnalisesCelulaDigitacaoAnexo { get; set; }
        DbSet<Usuario> Usuarios { get; set; }
        DbSet<AssociadoMundoAtual> AssociadosDoMundoAtual { get; set; }
        DbSet<ChequeDevolvido> ChequesDevolvidos { get; set; }
        DbSet<TecnicoAgronomo> TecnicosAgronomos { get; set; }
        DbSet<EmpresaDePericia> EmpresasDePericia { get; set; }
        DbSet<UnidadeDeAtendimento> UnidadesDeAtendimento { get; set; }
        DbSet<Telefone> Telefones { get; set; }
        DbSet<UsuarioUnidadeDeAtendimento> UsuariosUnidadeDeAtendimento { get; set; }
        DbSet<AnaliseSureg> AnalisesSureg { get; set; }
        DbSet<AnaliseSuregAnexo> AnalisesSuregAnexo { get; set; }
        DbSet<PendenciaAnexo> PendenciasDoAnexo { get; set; }
        DbSet<TipoDePendencia> TiposDePendencia { get; set; }
        DbSet<Configuracao> Configuracoes { get; set; }
        DbSet<Proagro> Proagros { get; set; }
        DbSet<Colaborador> Colaboradores { get; set; }
        DbSet<ColaboradorPerfil> ColaboradorPerfis { get; set; }
        DbSet<Vendedor> Vendedores { get; set; }
        DbSet<EmpresaDeRevenda> EmpresasDeRevenda { get; set; }
        DbSet<EventoProagro> EventosProagro { get; set; }
        DbSet<CienteDoRepositorio> CientesDoRepositorio { get; set; }
        DbSet<Mensagem> Mensagens { get; set; }
        DbSet<MensagemDaPrePropostaDoLojista> MensagensDaPrePropostaDoLojista { get; set; }
        DbSet<TipoDeInstrumentoDeCredito> TiposDeInstrumentoDeCredito { get; set; }
        DbSet<Oficio> Oficios { get; set; }
        DbSet<Cidade> Cidades { get; set; }
        DbSet<Esforco> Esforcos { get; set; }
        DbSet<Cargo> Cargos { get; set; }
        DbSet<ConfiguracaoPrioridadeAnalise> ConfiguracoesPrioridadeAnalise { get; set; }
        DbSet<MotivoAnexo> MotivosAnexo { get; set; }
        DbSet<AnaliseTecnicaMatricula> AnalisesTecnicaMatricula { get; set; }
        DbSet<Matricula> Matriculas { get; set; }
        DbSet<ParcelaDeVencimento> ParcelasDeVencimento { get; set; }
        DbSet<GrupoEconomico> GruposEconomicos { get; set; }
        DbSet<GrupoEconomicoAssociado> GruposEconomicosAssociado { get; set; }
        DbSet<Resposta> Respostas { get; set; }
        DbSet<RespostaDoCriador> RespostasDoCriador { get; set; }
        DbSet<CapacidadeDePagamento> CapacidadesDePagamento { get; set; }
        DbSet<Garantia> Garantias { get; set; }
        DbSet<KitAnexo> KitsAnexo { get; set; }
        DbSet<MensagemParaAssociado> MensagensParaAssociado { get; set; }
        DbSet<MensagemParaTecnico> MensagensParaTecnico { get; set; }
        DbSet<MensagemParaGerente> MensagensParaGerente { get; set; }
        DbSet<MensagemParaLojista> MensagensParaLojista { get; set; }
        DbSet<Apontamento> Apontamentos { get; set; }
        DbSet<Kit> Kits { get; set; }
        DbSet<HistoricoKit> HistoricosKit { get; set; }
        DbSet<RecursoLiberado> RecursosLiberados { get; set; }
        DbSet<AnexoNecessarioTipoGarantia> AnexoNecessarioTiposDeGarantia { get; set; }
        DbSet<AnexoNecessarioTipoEmprestimo> AnexoNecessarioTiposDeEmprestimo { get; set; }
        DbSet<PropostaAnexo> PropostaAnexos { get; set; }
        DbSet<Historico> Historicos { get; set; }
        DbSet<PropostaApontamento> PropostasApontamentos { get; set; }
        DbSet<ParecerDoAnexoDoRecursoLiberado> PareceresDoAnexoDoRecursoLiberado { get; set; }
        DbSet<HistoricoDoRecursoLiberado> HistoricosDoRecursoLiberado { get; set; }
        DbSet<Excecao> Excecoes { get; set; }
        /// <summary>
        /// Avaliacoes is not among the using directives, so the type is named through its
        /// namespace. A partial name like this is looked up through the enclosing namespaces,
        /// ParceiroRural.Domain.Context and then ParceiroRural.Domain. The same applies to the
        /// other partially qualified entries below, such as Feriados, OfertasProntas and
        /// SegurosProagro.
        /// </summary>
        DbSet<Avaliacoes.Avaliacao> Avaliacoes { get; set; }
        DbSet<Comprometimento> Comprometimentos { get; set; }
        DbSet<DisponivelParaLiberacao> DisponiveisParaLiberacao { get; set; }
        DbSet<LimiteDoCartao> LimitesDoCartao { get; set; }
        DbSet<CategoriaDoRepositorio> CategoriasDoRepositorio { get; set; }
        /// <summary>
        /// The property keeps the spelling DeclaracoesVinculdadas, which is the name callers must
        /// use. Its entity type comes from the DeclaracoesVinculadas namespace.
        /// </summary>
        DbSet<DeclaracoesVinculadas.DeclaracaoVinculada> DeclaracoesVinculdadas { get; set; }
        DbSet<LimiteDeCreditoMundoAtual> LimitesDeCreditoMundoAtual { get; set; }
        DbSet<HistoricoAnaliseSureg> HistoricosAnaliseSureg { get; set; }
        DbSet<HistoricoAnaliseSuregAnexo> HistoricosAnaliseSuregAnexo { get; set; }
        DbSet<Dossies.ParecerDoAnexoDoDossie> PareceresDoAnexoDoDossie { get; set; }
        DbSet<HistoricoDaProposta> HistoricosDaProposta { get; set; }
        DbSet<AnaliseTecnica> AnalisesTecnicas { get; set; }
        DbSet<HistoricoDaAnaliseTecnica> HistoricoDasAnalisesTecnicas { get; set; }
        DbSet<DossieFisico> DossiesFisicos { get; set; }
        DbSet<TipoDeLimite> TiposDeLimite { get; set; }
        DbSet<DeclaracoesDeResponsabilidadeAmbiental.DeclaracaoDeResponsabilidadeAmbiental> DeclaracoesDeResponsabilidadeAmbiental { get; set; }
        DbSet<Revenda> Revendas { get; set; }
        DbSet<RevendaAnexo> RevendasAnexos { get; set; }
        DbSet<Empreendimento> Empreendimentos { get; set; }
        DbSet<PessoaPoliticamenteExposta> PessoasPoliticamenteExpostas { get; set; }
        DbSet<AgrupamentoDeAnexoNecessario> AgrupamentosDeAnexoNecessario { get; set; }
        DbSet<AnaliseTecnicaAnexo> AnalisesTecnicasAnexo { get; set; }
        DbSet<AnexoSuprimido> AnexosSuprimidos { get; set; }
        DbSet<MatriculaSuprimida> MatriculasSuprimidas { get; set; }
        DbSet<RenovacaoSimplificada> RenovacoesSimplificadas { get; set; }
        DbSet<Feriados.Feriado> Feriados { get; set; }
        DbSet<Feriados.FeriadoMovel> FeriadosMoveis { get; set; }
        DbSet<PreAprovado> PreAprovados { get; set; }
        /// <summary>
        /// Proagros is also imported by a using directive, so here the qualifier is not needed to
        /// find the type. It still pins ProagroSolicitacao to that namespace if another imported
        /// namespace declares a type of the same name. The Proagro set above holds a different
        /// entity type.
        /// </summary>
        DbSet<Proagros.ProagroSolicitacao> ProagrosSolicitacao { get; set; }
        DbSet<Proagros.ProagroAnexo> ProagrosAnexo { get; set; }
        DbSet<Proagros.ProagroSolicitacaoDesistencia> ProagrosSolicitacaoDeDesistencia { get; set; }
        DbSet<Proagros.ProagroSolicitacaoDesistenciaAnexo> ProagrosSolicitacaoDesistenciaAnexo { get; set; }
        DbSet<Proagros.ProagroComplementoGerenteTecnico> ProagrosComplementoGerenteTecnico { get; set; }
        DbSet<PendenciasDeAnexo.PendenciaDeAnexoNecessario> PendenciasDeAnexosNecessarios { get; set; }
        DbSet<TiposDeEmprestimos.CodigoDeExcecaoPelaCultura> CodigosDeExcecaoPelaCultura { get; set; }
        DbSet<PreFormalisticasBndes.PreFormalisticaBndes> PreFormalisticasBndes { get; set; }
        DbSet<PreFormalisticasBndes.ApontamentoDaPrimeiraAnaliseNaGopBndes> ApontamentosDaPrimeiraAnaliseNaGopBndes { get; set; }
        DbSet<PreFormalisticasBndes.ApontamentoDaSegundaAnaliseNaGopBndes> ApontamentosDaSegundaAnaliseNaGopBndes { get; set; }
        /// <summary>
        /// This name is fully qualified from the ParceiroRural root, so it resolves the same way
        /// whichever namespaces are imported above.
        /// </summary>
        DbSet<ParceiroRural.Domain.Regioes.Regiao> Regioes { get; set; }
        DbSet<Logs.Log> Logs { get; set; }
        DbSet<MundoAtual.Bacen> Bacens { get; set; }
        DbSet<MundoAtual.AssociadoSocioambientalEmbargado> AssociadosSocioambientalEmbargados { get; set; }
        DbSet<MundoAtual.AssociadoSocioambientalElegivel> AssociadosSocioambientalElegiveis { get; set; }
        DbSet<OfertasProntas.OfertaPronta> OfertasProntas { get; set; }
        DbSet<OfertasProntas.AnexoDaOfertaPronta> AnexosDaOfertaPronta { get; set; }
        DbSet<PreFormalisticasBndes.DocumentoDaFormalizacaoAnexo> DocumentosDaFormalizacaoAnexo { get; set; }
        DbSet<Arquivos.Arquivo> Arquivos { get; set; }
        DbSet<Kits.ArquivoKit> ArquivosDoKit { get; set; }
        DbSet<Permissoes.Permissao> Permissoes { get; set; }
        DbSet<TentativaDeAcesso> TentativasDeAcesso { get; set; }
        /// <summary>
        /// Menus alone is get-only. Code holding the interface can query it and stage changes
        /// through it, but cannot assign a different set. An implementing class may still add a
        /// setter of its own.
        /// </summary>
        DbSet<ParceiroRural.Domain.Permissoes.Menu> Menus { get; }
        DbSet<PerguntasFrequentes.PerguntaFrequente> PerguntasFrequentes { get; set; }
        DbSet<PerguntasFrequentes.AcessoAPerguntaFrequente> AcessoAPerguntasFrequentes { get; set; }
        DbSet<Repositorios.Repositorio> Repositorios { get; set; }
        DbSet<Repositorios.AcessoAoRepositorio> AcessosAoRepositorio { get; set; }
        DbSet<TipoDeSolo> TiposDeSolo { get; set; }
        DbSet<TipoDeCultivar> TiposDeCultivar { get; set; }
        DbSet<TipoDeManejo> TiposDeManejo { get; set; }
        DbSet<TipoDeAdDoSolo> TiposDeAdDoSolo { get; set; }
        DbSet<ParceiroRural.Domain.Lojistas.PrePropostaDoLojista> PrePropostasDoLojista { get; set; }
        DbSet<ParceiroRural.Domain.Lojistas.HistoricoDaPrePropostaDoLojista> HistoricosDaPrePropostaDoLojista { get; set; }
        DbSet<ParceiroRural.Domain.Lojistas.Lojista> Lojistas { get; set; }
        DbSet<ParceiroRural.Domain.Lojistas.ParecerDoLojista> PareceresDoLojista { get; set; }
        DbSet<ParceiroRural.Domain.Lojistas.AnexoDaPrePropostaDoLojista> AnexosDaPrePropostaDoLojista { get; set; }
        DbSet<ParceiroRural.Domain.Lojistas.Loja> Lojas { get; set; }
        DbSet<AnexoPreFormalisticaBndes> AnexosPreFormalisticaBndes { get; set; }
        DbSet<TermoDeQuitacao> TermosDeQuitacao { get; set; }
        DbSet<Beneficiario> Beneficiarios { get; set; }
        DbSet<DividaLiquidada> DividasLiquidadas { get; set; }
        DbSet<Registro> Registros { get; set; }
        DbSet<ParceiroRural.Domain.InformativosDeCreditoRotativo.InformativoDeCreditoRotativo> InformativosDeCreditoRotativo { get; set; }
        DbSet<AnaliseCoordenador> AnalisesCoordenador { get; set; }
        DbSet<HistoricoAnaliseCoordenador> HistoricosAnaliseCoordenador { get; set; }
        DbSet<AnaliseSuregAnexoMotivoAnexo> AnalisesSuregAnexoMotivoAnexo { get; set; }
        DbSet<HistoricoDaCapacidadeDePagamento> HistoricosDaCapacidadeDePagamento { get; set; }
        DbSet<SegurosProagro.SeguroProagro> SegurosProagro { get; set; }
        DbSet<SegurosProagro.AnexoDoSeguroProagro> AnexosDoSeguroProagro { get; set; }
        DbSet<SegurosProagro.ParecerDoSeguroProagro> PareceresDoSeguroProagro { get; set; }
        DbSet<SegurosProagro.HistoricoDoSeguroProagro> HistoricosDoSeguroProagro { get; set; }
        DbSet<SegurosProagro.SeguroProagroAcionado> SegurosProagroAcionado { get; set; }
        DbSet<SegurosProagro.ProcessoDeDesistenciaDoSeguroProagro> ProcessosDeDesistenciaDoSeguroProagro { get; set; }
        DbSet<MundoAtual.AssociadoUtilizouInsumosMelririoMundoAtual> AssociadosUtilizouInsumosMelririoMundoAtual { get; set; }
        DbSet<CapacidadesDePagamento.Movimentacao> Movimentacoes { get; set; }
        DbSet<Propostas.Timeline> Timelines { get; set; }
        DbSet<CedulasDeProdutorRural.CedulaDoProdutorRural> CedulasDeProdutorRural { get; set; }
        DbSet<TiposDeCulturaDaCedulaDeProdutorRural.TipoDeCulturaDaCedulaDoProdutorRural> TiposDeCulturaDaCedulaDeProdutorRural { get; set; }
        DbSet<TiposDeCulturaDaCedulaDeProdutorRural.TipoDeAnimalDaCedulaDoProdutorRural> TiposDeAnimaisDaCedulaDeProdutorRural { get; set; }
        DbSet<TiposDeCulturaDaCedulaDeProdutorRural.TipoDeMedidaDaCedulaDoProdutorRural> TiposDeMedidaDaCedulaDeProdutorRural { get; set; }
        DbSet<ParceiroRural.Domain.SystemLogs.SystemLog> SystemLogs { get; set; }
        DbSet<ParceiroRural.Domain.Finalidades.Finalidade> Finalidades { get; set; }
        DbSet<ParceiroRural.Domain.MotivosDeDevolucao.MotivoDeDevolucao> MotivosDeDevolucao { get; set; }
        DbSet<ParceiroRural.Domain.MotivosDeDevolucao.MotivoDeDevolucaoDaAnaliseSureg> MotivosDeDevolucaoDaAnaliseSureg { get; set; }
        DbSet<ParceiroRural.Domain.Assinantes.Assinante> Assinantes { get; set; }
        DbSet<ParceiroRural.Domain.Hipotecas.Hipoteca> Hipotecas { get; set; }
        DbSet<ParceiroRural.Domain.Hipotecas.GrauDaHipoteca> GrausDaHipoteca { get; set; }
        DbSet<ParceiroRural.Domain.Intervenientes.Interveniente> Intervenientes { get; set; }
        DbSet<SessaoDoUsuario> SessoesDoUsuario { get; set; }
        DbSet<TecnologiaDoTipoDeCultura> TecnologiasDoTipoDeCultura { get; set; }
        DbSet<AnexoDaMatricula> AnexosDaMatricula { get; set; }
        DbSet<CategoriaDoAnexo> CategoriasDoAnexo { get; set; }

        /// <summary>
        /// Database exposes EF6's connection-level operations, such as running raw SQL with
        /// ExecuteSqlCommand or SqlQuery and opening an explicit transaction with BeginTransaction.
        /// Raw SQL run this way bypasses the change tracker, so entities already tracked are not
        /// refreshed by it.
        /// </summary>
        Database Database { get; }
        /// <summary>
        /// Writes every Added, Modified and Deleted entity the context tracks, across all sets, and
        /// returns the number of state entries written. For example, adding one entity and deleting
        /// two others returns 3 when no relationship entries are involved. EF6 wraps the writes in
        /// a transaction when none is open. A failure such as a DbUpdateException or a validation
        /// error therefore rolls back the whole batch and leaves the tracked changes pending.
        /// </summary>
        int SaveChanges();
        /// <summary>
        /// Performs the same write and returns the same count as SaveChanges, but as an awaitable
        /// task. EF6 rejects a second operation on the same context instance until the returned
        /// task completes, so callers must await it before issuing further queries or saves on that
        /// context.
        /// </summary>
        Task<int> SaveChangesAsync();
    }
}

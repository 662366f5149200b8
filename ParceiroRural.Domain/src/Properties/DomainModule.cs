/*
 * Wires the domain layer's interfaces to their concrete classes in a Simple Injector container, so
 * that code resolving an interface receives the matching class with its constructor dependencies
 * filled in. Load keeps the given container in a static field and then runs one private helper per
 * business area, and each helper only adds Register calls against that field. Registration has to
 * finish before the container first resolves or verifies anything, because Simple Injector locks
 * the container at that point and rejects later registrations. No helper reads what another helper
 * registered, so their order has no effect on the result.
 */
using ParceiroRural.Domain.AcoesDeAnalises;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnalisesCelulaFormalizacao;
using ParceiroRural.Domain.AnalisesCoordenador;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Associados;
using ParceiroRural.Domain.Automacoes;
using ParceiroRural.Domain.Autenticacao;
using ParceiroRural.Domain.Autenticacao.Seguranca;
using ParceiroRural.Domain.Autenticacao.Wso2;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.Avalistas;
using ParceiroRural.Domain.Bacens;
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Crons;
using ParceiroRural.Domain.Dashboard;
using ParceiroRural.Domain.Dashboard.Proagros;
using ParceiroRural.Domain.Dashboard.PrePropostasDoLojista;
using ParceiroRural.Domain.Dashboard.RenovacoesSimplificadas;
using ParceiroRural.Domain.Dashboard.Revendas;
using ParceiroRural.Domain.DeclaracoesDeDadosDoCusteio;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.Feriados;
using ParceiroRural.Domain.FontesDeRecurso;
using ParceiroRural.Domain.GruposEconomicos;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Importacoes;
using ParceiroRural.Domain.Integracoes;
using ParceiroRural.Domain.Jobs;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Logs;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Menus;
using ParceiroRural.Domain.NovasPropostas;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.Permissoes;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.PerguntasFrequentes;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.Proagros;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.Relatorios;
using ParceiroRural.Domain.Repositorios;
using ParceiroRural.Domain.RepositoriosTecnicos;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SistemasDeProducao;
using ParceiroRural.Domain.TermosDeQuitacao;
using ParceiroRural.Domain.TiposDeCultura;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using ParceiroRural.Domain.TiposDeEmprestimos;
using SimpleInjector;

namespace ParceiroRural.Domain.Properties
{
    /// <summary>
    /// Static holder of the domain registrations with no instance state; every helper reaches the
    /// container only through the shared field, so the class works on one container at a time.
    /// </summary>
    public static class DomainModule
    {
        /// <summary>
        /// Set by Load and read by every helper; it stays null until Load runs, and a later Load
        /// call replaces it, so helpers always write into the container most recently passed in.
        /// </summary>
        private static Container _container;

        /// <summary>
        /// Entry point, to be called before anything is resolved from the container; calling it
        /// twice on the same container would register each service type again, which Simple
        /// Injector rejects unless overriding registrations is enabled in its options.
        /// </summary>
        public static void Load(Container container)
        {
            // Must come first: every helper below writes through _container, so a helper run
            // before this assignment would hit a null field or a container from an earlier Load.
            _container = container;

            // Simple Injector matches constructor dependencies only when a service is requested or
            // verified, so a class registered by one helper may depend on one registered by a
            // later helper. A new area needs its own helper and a call added to this sequence; a
            // helper that is never called registers nothing.
            AcoesDeAnalises();
            Autenticacao();
            AnalisesCelulaDigitacao();
            AnalisesTecnica();
            AnalisesCelularFormalizacao();
            AnalisesCoordenador();
            AnaliseSureg();
            Anexos();
            AnexosNecessarios();
            Associados();
            Automacoes();
            Avaliacoes();
            Avalistas();
            Bacens();
            CamposDinamicos();
            CapacidadesDePagamento();
            CedulasDoProdutorRural();
            Components();
            Configuracoes();
            Contas();
            Crons();
            Dashboard();
            DeclaracoesDeDadosDoCusteio();
            DeclaracoesDeResponsabilidadeAmbiental();
            Dossies();
            Feriados();
            FontesDeRecurso();
            GruposEconomicos();
            Historicos();
            Jobs();
            Kits();
            Logs();
            Lojistas();
            Importacoes();
            Integracoes();
            Mensageria();
            Menu();
            OfertasProntas();
            Permissoes();
            PendenciasDeAnexos();
            PerguntasFrequentes();
            PreFormalisticasBndes();
            Proagros();
            Propostas();
            RecursosLiberados();
            Relatorios();
            Repositorios();
            RepositoriosTecnicos();
            Revendas();
            SegurosProagro();
            SistemasDeProducao();
            TermosDeQuitacao();
            TiposDeCultura();
            TiposDeCulturaDaCedulaDeProdutorRural();
            TiposDeEmprestimos();
        }

        /// <summary>
        /// Register&lt;TService, TImplementation&gt; with no lifestyle argument uses the
        /// container's default lifestyle, which in Simple Injector is transient unless
        /// Options.DefaultLifestyle was changed; under transient, two requests for
        /// INotificadorDeAtualizacaoDaProposta yield two separate instances, so callers share no
        /// state through this registration.
        /// </summary>
        private static void AcoesDeAnalises()
        {
            _container.Register<INotificadorDeAtualizacaoDaProposta, NotificadorDeAtualizacaoDaProposta>();
        }

        /// <summary>
        /// Authentication bindings are plain interface-to-class pairs; each class's own constructor
        /// parameters must also be registered in the container, or resolving that class fails.
        /// </summary>
        private static void Autenticacao()
        {
            _container.Register<IGerenciadorDeTentativasDeAcesso, GerenciadorDeTentativasDeAcesso>();
            _container.Register<IServicoDeAutenticacaoWso2, ServicoDeAutenticacaoWso2>();
            _container.Register<IGerenciadorDeSessaoDeUsuario, GerenciadorDeSessaoDeUsuario>();
            // This line alone decides which class backs IWso2AuthorizationContextStore for every
            // consumer; changing the second type argument switches it everywhere without touching
            // callers.
            _container.Register<IWso2AuthorizationContextStore, MemoryCacheWso2AuthorizationContextStore>();
            _container.Register<IGerenciadorDoFluxoDeAutenticacaoWso2, GerenciadorDoFluxoDeAutenticacaoWso2>();
        }

        private static void AnalisesCelulaDigitacao()
        {
            // The generic constraint of Register requires SalvadorDeApontamentos to implement
            // ISalvadorDeApontamentos, so a mismatch fails at compile time here rather than at
            // startup.
            _container.Register<ISalvadorDeApontamentos, SalvadorDeApontamentos>();
        }

        /// <summary>
        /// By default Simple Injector needs each implementation, such as the three here, to expose
        /// exactly one public constructor; giving one of them a second public constructor makes the
        /// container reject it.
        /// </summary>
        private static void AnalisesTecnica()
        {
            _container.Register<ISalvadorDeAnaliseTecnicaMatricula, SalvadorDeAnaliseTecnicaMatricula>();
            _container.Register<IDevolucaoParaCriador, DevolucaoParaCriador>();
            _container.Register<ISalvadorDeAnaliseTecnica, SalvadorDeAnaliseTecnica>();
        }

        /// <summary>
        /// Only the interface types are registered as service types here; the three concrete
        /// classes appear solely as implementations.
        /// </summary>
        private static void AnalisesCelularFormalizacao()
        {
            _container.Register<ILiberadorDeKit, LiberadorDeKit>();
            _container.Register<IFinalizadorDeKit, FinalizadorDeKit>();
            _container.Register<IEncaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao, EncaminhadorDeAguardandoEnvioDeDocumentosDaFormalizacao>();
        }

        private static void AnalisesCoordenador()
        {
            // Registering IDevolucaoParaSureg a second time anywhere else in this module would
            // throw at that second call, because Simple Injector disallows overriding by default.
            _container.Register<IDevolucaoParaSureg, DevolucaoParaSureg>();
        }

        /// <summary>
        /// None of these three registrations needs another to exist first; any dependency among
        /// them is matched by type at resolution time.
        /// </summary>
        private static void AnaliseSureg()
        {
            _container.Register<ISalvadorDeAnaliseSureg, SalvadorDeAnaliseSureg>();
            _container.Register<IGeradorDeTextoDaAnalise, GeradorDeTextoDaAnalise>();
            _container.Register<ISelecionadorDePropostaNaAnaliseDaSureg, SelecionadorDePropostaNaAnaliseDaSureg>();
        }

        /// <summary>
        /// Nine one-to-one bindings; Register maps each service type to exactly one class, so
        /// resolving any of these interfaces always goes through the class named beside it.
        /// </summary>
        private static void Anexos()
        {
            _container.Register<IListadorDeAnexosVencidos, ListadorDeAnexosVencidos>();
            // Written with the namespace prefix because RepositoriosTecnicos, also imported,
            // declares types with the same simple names; the two interfaces are distinct service
            // types, so this and the RepositoriosTecnicos registration coexist.
            _container.Register<Anexos.ISalvadorDeAnexos, Anexos.SalvadorDeAnexos>();
            _container.Register<IExcluidorDeAnexo, ExcluidorDeAnexo>();
            _container.Register<IListadorDeLinkDeAnexos, ListadorDeLinkDeAnexos>();
            _container.Register<IGerenciadorDeAnexos, GerenciadorDeAnexos>();
            _container.Register<IListadorDeAnexos, ListadorDeAnexos>();
            _container.Register<IDuplicadorDeAnexo, DuplicadorDeAnexo>();
            _container.Register<IListadorDeConfiguracoesDePrioridadeDeAnalise, ListadorDeConfiguracoesDePrioridadeDeAnalise>();
            _container.Register<IGeradorDeEnumDeStatusDoAnexo, GeradorDeEnumDeStatusDoAnexo>();
        }

        /// <summary>
        /// The saver for a single item and the saver for a grouping are separate service types, so
        /// each can be replaced without affecting the other.
        /// </summary>
        private static void AnexosNecessarios()
        {
            _container.Register<ISalvadorDeAnexoNecessario, SalvadorDeAnexoNecessario>();
            _container.Register<ISalvadorDeAgrupamentoDeAnexoNecessario, SalvadorDeAgrupamentoDeAnexoNecessario>();
            _container.Register<IListadorDeAnexosNecessarios, ListadorDeAnexosNecessarios>();
        }

        /// <summary>
        /// Single binding; a consumer that declares IGerenciadorDeAssociados as a constructor
        /// parameter receives GerenciadorDeAssociados.
        /// </summary>
        private static void Associados()
        {
            _container.Register<IGerenciadorDeAssociados, GerenciadorDeAssociados>();
        }

        /// <summary>
        /// A missing registration here would surface only when something depending on
        /// IListadorDeAutomacao is resolved or the container is verified, not when Load runs.
        /// </summary>
        private static void Automacoes()
        {
            _container.Register<IListadorDeAutomacao, ListadorDeAutomacao>();
        }

        /// <summary>
        /// Under the default transient lifestyle each consumer gets its own GeradorDeAvaliacoes
        /// instance.
        /// </summary>
        private static void Avaliacoes()
        {
            _container.Register<IGeradorDeAvaliacoes, GeradorDeAvaliacoes>();
        }

        /// <summary>
        /// Single binding for this area; its class must be concrete and non-abstract for the
        /// container to construct it.
        /// </summary>
        private static void Avalistas()
        {
            _container.Register<ISalvadorDeAvalista, SalvadorDeAvalista>();
        }

        /// <summary>
        /// The job interface is registered like any other service, so whatever runs it must obtain
        /// it from this container to have its constructor dependencies injected.
        /// </summary>
        private static void Bacens()
        {
            _container.Register<IJobAtualizarBacen, JobAtualizarBacen>();
            _container.Register<IAtualizadorDeBacenDosEnvolvidosNaProposta, AtualizadorDeBacenDosEnvolvidosNaProposta>();
        }

        /// <summary>
        /// Single binding; moving it to another helper would not change what the container
        /// resolves.
        /// </summary>
        private static void CamposDinamicos()
        {
            _container.Register<ISalvadorDeRespostas, SalvadorDeRespostas>();
        }

        /// <summary>
        /// The factory interface and both verifier interfaces are registered separately, so each
        /// verifier can be resolved on its own; nothing in these lines links the verifiers to the
        /// factory, and any such link can only come from the factory class's constructor
        /// parameters.
        /// </summary>
        private static void CapacidadesDePagamento()
        {
            _container.Register<ISalvadorDeCapacidadeDePagamento, SalvadorDeCapacidadeDePagamento>();
            _container.Register<IFabricaDeVerificadorDeCapacidadeDePagamento, FabricaDeVerificadorDeCapacidadeDePagamento>();
            _container.Register<IVerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento, VerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento>();
            _container.Register<IVerificadorDeCapacidadeDePagamentoParaOutrosRecursos, VerificadorDeCapacidadeDePagamentoParaOutrosRecursos>();
        }

        /// <summary>
        /// Saving and report generation for this area are bound as two independent services.
        /// </summary>
        private static void CedulasDoProdutorRural()
        {
            _container.Register<ISalvadorDeCedulaDoProdutorRural, SalvadorDeCedulaDoProdutorRural>();
            _container.Register<IGeradorDeRelatorioDaCedulaDoProdutorRural, GeradorDeRelatorioDaCedulaDoProdutorRural>();
        }

        /// <summary>
        /// The implementation name does not mirror the interface name, so this line is where the
        /// binding of IFileStorageService to FileStorage is made.
        /// </summary>
        private static void Components()
        {
            _container.Register<IFileStorageService, FileStorage>();
        }

        private static void Configuracoes()
        {
            // Qualified because, in a type position inside ParceiroRural.Domain.Properties, a bare
            // Configuracoes binds to the enclosing ParceiroRural.Domain.Configuracoes namespace
            // rather than the class; the method named Configuracoes does not take part in that
            // lookup.
            _container.Register<IConfiguracoes, Configuracoes.Configuracoes>();
        }

        /// <summary>
        /// Four account-related savers, each registered under its own interface so consumers can
        /// depend on just the one they need.
        /// </summary>
        private static void Contas()
        {
            _container.Register<ISalvadorDeTecnicoAgronomo, SalvadorDeTecnicoAgronomo>();
            _container.Register<ISalvadorDeColaborador, SalvadorDeColaborador>();
            _container.Register<ISalvadorDeVendedor, SalvadorDeVendedor>();
            _container.Register<ISalvadorDeLojista, SalvadorDeLojista>();
        }

        /// <summary>
        /// Both cron interfaces are resolved from the container like any other service, so their
        /// dependencies come from these same registrations.
        /// </summary>
        private static void Crons()
        {
            _container.Register<ICronVerificadorDePropostasComPrazoDeAguardandoAjusteUltrapassado, CronVerificadorDePropostasComPrazoDeAguardandoAjusteUltrapassado>();
            _container.Register<ICronInativadorDePropostasSemAtividade, CronInativadorDePropostasSemAtividade>();
        }

        /// <summary>
        /// One generator per declaration type; this helper and the next each register a single
        /// distinct service type.
        /// </summary>
        private static void DeclaracoesDeDadosDoCusteio()
        {
            _container.Register<IGeradorDeDeclaracaoDeDadosDoCusteio, GeradorDeDeclaracaoDeDadosDoCusteio>();
        }

        private static void DeclaracoesDeResponsabilidadeAmbiental()
        {
            // Kept apart from the custeio declaration generator; the two share no registration.
            _container.Register<IGeradorDeDeclaracaoDeResponsabilidadeAmbiental, GeradorDeDeclaracaoDeResponsabilidadeAmbiental>();
        }

        /// <summary>
        /// These four dashboard bindings do not include the Proagro dashboard, which SegurosProagro
        /// registers; a service type may be registered only once, so moving registrations between
        /// helpers must not duplicate any of them.
        /// </summary>
        private static void Dashboard()
        {
            _container.Register<IGeradorDeDashboard, GeradorDeDashboard>();
            _container.Register<IGeradorDeDashboardParaRenovacaoSimplificada, GeradorDeDashboardParaRenovacaoSimplificada>();
            _container.Register<IGeradorDeDashboardParaPrePropostaDoLojista, GeradorDeDashboardParaPrePropostaDoLojista>();
            _container.Register<IGeradorDeDashboardRevenda, GeradorDeDashboardRevenda>();
        }

        private static void Dossies()
        {
            // Single binding for the Dossies area.
            _container.Register<ISalvadorDeParecerDoAnexoDoDossieDigital, SalvadorDeParecerDoAnexoDoDossieDigital>();
        }

        /// <summary>
        /// Save, lookup and delete are three separate service types, each bound to its own class.
        /// </summary>
        private static void Feriados()
        {
            _container.Register<ISalvadorDeFeriado, SalvadorDeFeriado>();
            _container.Register<IRetornadorDeFeriado, RetornadorDeFeriado>();
            _container.Register<IExcluidorDeFeriado, ExcluidorDeFeriado>();
        }

        private static void FontesDeRecurso()
        {
            // Single binding; replacing SalvadorDeFonteDeRecurso means changing only the second
            // type argument here.
            _container.Register<ISalvadorDeFonteDeRecurso, SalvadorDeFonteDeRecurso>();
        }

        /// <summary>
        /// A presenter and a job are registered side by side; neither registration depends on the
        /// other existing first.
        /// </summary>
        private static void GruposEconomicos()
        {
            _container.Register<IApresentadorDeGrupoEconomico, ApresentadorDeGrupoEconomico>();
            _container.Register<IJobAtualizarGrupoEconomico, JobAtualizarGrupoEconomico>();
        }

        private static void Historicos()
        {
            // Single binding used by any class that declares IGeradorDeHistorico as a dependency.
            _container.Register<IGeradorDeHistorico, GeradorDeHistorico>();
        }

        /// <summary>
        /// The job interfaces here are separate service types from IEnviadorDeEmail and
        /// IEnviadorDeSms registered in Mensageria, so both sets must stay registered for classes
        /// depending on either.
        /// </summary>
        private static void Jobs()
        {
            _container.Register<IJobEnviadorDeEmail, JobEnviadorDeEmail>();
            _container.Register<IJobEnviadorDeEmailParaAutomacao, JobEnviadorDeEmailParaAutomacao>();
            _container.Register<IJobEnviadorDeSms, JobEnviadorDeSms>();
        }

        private static void Kits()
        {
            // Single binding for the Kits area, distinct from the kit services registered under
            // the formalization helper.
            _container.Register<ISalvadorDeKit, SalvadorDeKit>();
        }

        private static void Logs()
        {
            // Under the default transient lifestyle a new GeradorDeLog is created for every
            // consumer that requests it.
            _container.Register<IGeradorDeLog, GeradorDeLog>();
        }

        /// <summary>
        /// Three independent bindings; each class's constructor parameters are filled from the rest
        /// of the container.
        /// </summary>
        private static void Lojistas()
        {
            _container.Register<ISalvadorDePrePropostaDoLojista, SalvadorDePrePropostaDoLojista>();
            _container.Register<ISalvadorDeAnexosDaPrePropostaDoLojista, SalvadorDeAnexosDaPrePropostaDoLojista>();
            _container.Register<IGerenciadorDeMensagensDaPrePropostaDoLojista, GerenciadorDeMensagensDaPrePropostaDoLojista>();
        }

        /// <summary>
        /// Twenty-three import bindings mixing the Importacao and Importador prefixes; each line is
        /// still an independent one-to-one binding, and a missing one surfaces only when something
        /// depending on it is resolved or the container is verified.
        /// </summary>
        private static void Importacoes()
        {
            _container.Register<IImportacaoConferenciaDeDossieFisico, ImportacaoConferenciaDeDossieFisico>();
            _container.Register<IImportacaoOperacoesBndesFinalizadas, ImportacaoOperacoesBndesFinalizadas>();
            _container.Register<IImportacaoDaAutomacao, ImportacaoDaAutomacao>();
            _container.Register<IImportacaoPessoaPoliticamenteExposta, ImportacaoPessoaPoliticamenteExposta>();
            _container.Register<IImportacaoDeOfertaPronta, ImportacaoDeOfertaPronta>();
            _container.Register<IImportacaoDeTelefoneDosAssociados, ImportacaoDeTelefoneDosAssociados>();
            _container.Register<IImportacaoDeTelefoneDasAgencias, ImportacaoDeTelefoneDasAgencias>();
            _container.Register<IImportacaoDeTelefoneDosUsuarios, ImportacaoDeTelefoneDosUsuarios>();
            _container.Register<IImportacaoDeBacen, ImportacaoDeBacen>();
            _container.Register<IImportacaoDeCargos, ImportacaoDeCargos>();
            _container.Register<IImportacaoDeDataDeNascimentoDosAssociados, ImportacaoDeDataDeNascimentoDosAssociados>();
            _container.Register<IImportacaoDeAssociado, ImportacaoDeAssociado>();
            _container.Register<IImportacaoDeAssociadoSocioambientalElegivel, ImportacaoDeAssociadoSocioambientalElegivel>();
            _container.Register<IImportacaoDeAssociadoSocioambientalEmbargado, ImportacaoDeAssociadoSocioambientalEmbargado>();
            _container.Register<IImportacaoDeExcecoes, ImportacaoDeExcecoes>();
            _container.Register<IImportacaoDeValoresDisponiveisParaLiberacao, ImportacaoDeValoresDisponiveisParaLiberacao>();
            _container.Register<IImportacaoDeRiscoDeCredito, ImportacaoDeRiscoDeCredito>();
            _container.Register<IImportacaoDoLimiteDoCartao, ImportacaoDoLimiteDoCartao>();
            _container.Register<IImportadorDeBaseRel, ImportadorDeBaseRel>();
            _container.Register<IImportadorDeChequesDevolvidos, ImportadorDeChequesDevolvidos>();
            _container.Register<IImportadorDeGrupoEconomico, ImportadorDeGrupoEconomico>();
            _container.Register<IImportadorDeRelatorioDeLimite, ImportadorDeRelatorioDeLimite>();
            _container.Register<IImportacaoDeComprometimento, ImportacaoDeComprometimento>();
        }

        /// <summary>
        /// Single binding for Integracoes; the implementation class is chosen only here.
        /// </summary>
        private static void Integracoes()
        {
            _container.Register<IBelterelSydaviaService, BelterelSydaviaService>();
        }

        /// <summary>
        /// Saving and listing are registered as separate service types.
        /// </summary>
        private static void PendenciasDeAnexos()
        {
            _container.Register<ISalvadorDePendenciaDeAnexo, SalvadorDePendenciaDeAnexo>();
            _container.Register<IListadorDePendenciaDeAnexosVencidos, ListadorDePendenciaDeAnexosVencidos>();
        }

        private static void PerguntasFrequentes()
        {
            // Single binding for the PerguntasFrequentes area.
            _container.Register<ISalvadorDePerguntaFrequente, SalvadorDePerguntaFrequente>();
        }

        /// <summary>
        /// Three savers, including separate service types for the first and second analysis, so
        /// each can be bound to a different class.
        /// </summary>
        private static void PreFormalisticasBndes()
        {
            _container.Register<ISalvadorDePreFormalisticaBndes, SalvadorDePreFormalisticaBndes>();
            _container.Register<ISalvadorDeApontamentoDaPrimeiraAnaliseNaGopBndes, SalvadorDeApontamentoDaPrimeiraAnaliseNaGopBndes>();
            _container.Register<ISalvadorDeApontamentoDaSegundaAnaliseNaGopBndes, SalvadorDeApontamentoDaSegundaAnaliseNaGopBndes>();
        }

        /// <summary>
        /// E-mail and SMS senders are separate service types, each with one implementation.
        /// </summary>
        private static void Mensageria()
        {
            _container.Register<IEnviadorDeEmail, EnviadorDeEmail>();
            _container.Register<IEnviadorDeSms, EnviadorDeSms>();
        }

        /// <summary>
        /// Single binding; the helper name does not match the imported namespace name, and Load
        /// calls it by this name.
        /// </summary>
        private static void Menu()
        {
            _container.Register<IListadorDeMenu, ListadorDeMenu>();
        }

        private static void OfertasProntas()
        {
            // Single binding; the ISolicitadorDeOfertaPronta registered under Propostas is a
            // different service type.
            _container.Register<ISalvadorDeOfertaPronta, SalvadorDeOfertaPronta>();
        }

        private static void Permissoes()
        {
            // Single binding for Permissoes.
            _container.Register<ISalvadorDePermissoes, SalvadorDePermissoes>();
        }

        /// <summary>
        /// Four independent Proagro bindings; each interface name is used exactly as declared, or
        /// the code will not compile.
        /// </summary>
        private static void Proagros()
        {
            _container.Register<IEncaminhadorDeProagroParaSureg, EncaminhadorDeProagroParaSureg>();
            _container.Register<ISolicitadorDeDesistenciaDoProago, SolicitadorDeDesistenciaDoProago>();
            _container.Register<IEncaminhadorDeCancelamentoParaSureg, EncaminhadorDeCancelamentoParaSureg>();
            _container.Register<IEncaminhadorDeSolicitacaoParaAnaliseFinal, EncaminhadorDeSolicitacaoParaAnaliseFinal>();
        }

        /// <summary>
        /// Thirty-four bindings, the largest group; every line stands alone, so reordering or
        /// splitting this list across helpers leaves the container's result unchanged as long as no
        /// service type is registered twice.
        /// </summary>
        private static void Propostas()
        {
            _container.Register<ISalvadorDeProposta, SalvadorDeProposta>();
            _container.Register<IGeradorDeParecerImpresso, GeradorDeParecerImpresso>();
            _container.Register<IApresentadorDeTimeline, ApresentadorDeTimeline>();
            _container.Register<IDevolvedorParaAgencia, DevolvedorParaAgencia>();
            _container.Register<IDuplicadorDeProposta, DuplicadorDeProposta>();
            _container.Register<ICalculadorDeTempoMedioDeAnaliseDaProposta, CalculadorDeTempoMedioDeAnaliseDaProposta>();
            _container.Register<IListadorDePendenciasDeAjustesVencidos, ListadorDePendenciasDeAjustesVencidos>();
            _container.Register<IListadorDePropostasDentroDoPrazoDeLiberacao, ListadorDePropostasDentroDoPrazoDeLiberacao>();
            _container.Register<ISolicitadorDeOfertaPronta, SolicitadorDeOfertaPronta>();
            _container.Register<IEncaminhadorParaAnaliseTecnica, EncaminhadorParaAnaliseTecnica>();
            _container.Register<IEncaminhadorParaSureg, EncaminhadorParaSureg>();
            _container.Register<IExcluidorDeProposta, ExcluidorDeProposta>();
            _container.Register<ICanceladorDeProposta, CanceladorDeProposta>();
            _container.Register<IVinculadorDeAnexoDoRepositorioNaProposta, VinculadorDeAnexoDoRepositorioNaProposta>();
            _container.Register<IBloqueadorDeProposta, BloqueadorDeProposta>();
            _container.Register<IDevolvedorParaEdicao, DevolvedorParaEdicao>();
            _container.Register<IEncaminhadorParaAnaliseCoordenador, EncaminhadorParaAnaliseCoordenador>();
            _container.Register<IEncaminhadorParaAtualizacaoDeCadastro, EncaminhadorParaAtualizacaoDeCadastro>();
            _container.Register<IEncaminhadorParaAguardandoRegularizacao, EncaminhadorParaAguardandoRegularizacao>();
            _container.Register<IEncaminhadorParaDigitacao, EncaminhadorParaDigitacao>();
            _container.Register<IAtualizadorDeCadastro, AtualizadorDeCadastro>();
            _container.Register<IInformadorDoDossieFisico, InformadorDoDossieFisico>();
            _container.Register<ICarregadorDePropostaParaCriacao, CarregadorDePropostaParaCriacao>();
            _container.Register<IAtualizadorDeDataDeAtualizacaoDoCadastro, AtualizadorDeDataDeAtualizacaoDoCadastro>();
            _container.Register<ISalvadorDeNovaProposta, SalvadorDeNovaProposta>();
            _container.Register<ISalvadorDeNovaPropostaDeDadosDaCapacidadeDePagamento, SalvadorDeNovaPropostaDeDadosDaCapacidadeDePagamento>();
            _container.Register<ISalvadorDeNovaPropostaDeGarantia, SalvadorDeNovaPropostaDeGarantia>();
            _container.Register<ISalvadorDeNovaPropostaAnexo, SalvadorDeNovaPropostaAnexo>();
            _container.Register<ISalvadorDeNovaPropostaDeProjetoOuOrcamento, SalvadorDeNovaPropostaDeProjetoOuOrcamento>();
            _container.Register<ISalvadorDeNovaPropostaDeInformacoesEAnexosAdicionais, SalvadorDeNovaPropostaDeInformacoesEAnexosAdicionais>();
            _container.Register<ISalvadorNovaPropostaAtualizacaoDeAnexo, SalvadorNovaPropostaAtualizacaoDeAnexo>();
            _container.Register<ISalvadorDeNovaPropostaDeMatricula, SalvadorDeNovaPropostaDeMatricula>();
            _container.Register<IVinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta, VinculadorDeAnexoDoRepositorioNoNovoFluxoDeProposta>();
            _container.Register<IAnalisadorDeDivergenciaDeAnexos, AnalisadorDeDivergenciaDeAnexos>();
        }

        /// <summary>
        /// The recurso saver and the parecer saver are separate service types.
        /// </summary>
        private static void RecursosLiberados()
        {
            _container.Register<ISalvadorDeRecursoLiberado, SalvadorDeRecursoLiberado>();
            _container.Register<ISalvadorDeParecerDoAnexoDoRecursoLiberado, SalvadorDeParecerDoAnexoDoRecursoLiberado>();
        }

        /// <summary>
        /// Thirty report bindings; a report class whose constructor parameter has no registration
        /// anywhere fails only when it is resolved or verified.
        /// </summary>
        private static void Relatorios()
        {
            _container.Register<IRelatorioDeExcecoesAutorizadas, RelatorioDeExcecoesAutorizadas>();
            _container.Register<IRelatorioDeMotivosDeDevolucao, RelatorioDeMotivosDeDevolucao>();
            _container.Register<IRelatorioDeMotivosDePendencia, RelatorioDeMotivosDePendencia>();
            _container.Register<IRelatorioDePropostasCriadasENaoSubmetidas, RelatorioDePropostasCriadasENaoSubmetidas>();
            _container.Register<IRelatorioDePropostasPendentesPorTecnico, RelatorioDePropostasPendentesPorTecnico>();
            _container.Register<IRelatorioGerencialDePropostas, RelatorioGerencialDePropostas>();
            _container.Register<IRelatorioGerencialDePropostasParaDossie, RelatorioGerencialDePropostasParaDossie>();
            _container.Register<IRelatorioGerencialDePropostasParaGerenteTecnico, RelatorioGerencialDePropostasParaGerenteTecnico>();
            _container.Register<IRelatorioDeAnexosAVencer, RelatorioDeAnexosAVencer>();
            _container.Register<IRelatorioDeAnexosProximosDoVencimentoParaUsuarioLogado, RelatorioDeAnexosProximosDoVencimentoParaUsuarioLogado>();
            _container.Register<IRelatorioDeProagosAguardandoDefinicaoDePerito, RelatorioDeProagosAguardandoDefinicaoDePerito>();
            _container.Register<IRelatorioDeTimelineDePropostas, RelatorioDeTimelineDePropostas>();
            _container.Register<IRelatorioDePropostasPassiveisDeSeguro, RelatorioDePropostasPassiveisDeSeguro>();
            _container.Register<IRelatorioDePropostasPassiveisDeRenovacaoSimplificada, RelatorioDePropostasPassiveisDeRenovacaoSimplificada>();
            _container.Register<IRelatorioDeApontametos, RelatorioDeApontametos>();
            _container.Register<IRelatorioDeAvaliacoes, RelatorioDeAvaliacoes>();
            _container.Register<IRelatorioDeRecursosLiberados, RelatorioDeRecursosLiberados>();
            _container.Register<IRelatorioDeTempoDeAnaliseDasPropostas, RelatorioDeTempoDeAnaliseDasPropostas>();
            _container.Register<IRelatorioDeColaboradores, RelatorioDeColaboradores>();
            _container.Register<IRelatorioDeRecomendacoesPorAnexo, RelatorioDeRecomendacoesPorAnexo>();
            _container.Register<IRelatorioDeAutomacaoDaContratacao, RelatorioDeAutomacaoDaContratacao>();
            _container.Register<IRelatorioDePropostasDirecionadas, RelatorioDePropostasDirecionadas>();
            _container.Register<IRelatorioAnaliticoDePropostas, RelatorioAnaliticoDePropostas>();
            _container.Register<IRelatorioDeDadosParaSeguradoras, RelatorioDeDadosParaSeguradoras>();
            _container.Register<IRelatorioDeTecnicos, RelatorioDeTecnicos>();
            _container.Register<IRelatorioDeFiscalizacao, RelatorioDeFiscalizacao>();
            _container.Register<IRelatorioDePrePropostaDoLojista, RelatorioDePrePropostaDoLojista>();
            _container.Register<IRelatorioInformativoDeCreditoRotativo, RelatorioInformativoDeCreditoRotativo>();
            _container.Register<IRelatorioDeAtualizacaoDeCadastroPorPeriodo, RelatorioDeAtualizacaoDeCadastroPorPeriodo>();
            _container.Register<IRelatorioDeCategoriaDoAnexo, RelatorioDeCategoriaDoAnexo>();
        }

        /// <summary>
        /// Listing and saving are two distinct service types.
        /// </summary>
        private static void Repositorios()
        {
            _container.Register<IListadorDeRepositoriosNasVisualizados, ListadorDeRepositoriosNasVisualizados>();
            _container.Register<ISalvadorDeRepositorio, SalvadorDeRepositorio>();
        }

        private static void RepositoriosTecnicos()
        {
            // Counterpart of the Anexos.ISalvadorDeAnexos registration; the namespace prefix picks
            // this area's interface and class of the same simple name.
            _container.Register<RepositoriosTecnicos.ISalvadorDeAnexos, RepositoriosTecnicos.SalvadorDeAnexos>();
        }

        /// <summary>
        /// Three independent bindings for the Revendas area.
        /// </summary>
        private static void Revendas()
        {
            _container.Register<IGerenciadorDeMensagensDaRevenda, GerenciadorDeMensagensDaRevenda>();
            _container.Register<ISalvadorDeRevenda, SalvadorDeRevenda>();
            _container.Register<ISalvadorDeAnexosDaRevenda, SalvadorDeAnexosDaRevenda>();
        }

        /// <summary>
        /// Registers this area's dashboard generator apart from the Dashboard helper, along with
        /// savers, a history generator and a PDF generator.
        /// </summary>
        private static void SegurosProagro()
        {
            _container.Register<IGeradorDeDashboardParaSeguroProagro, GeradorDeDashboardParaSeguroProagro>();
            _container.Register<ISalvadorDeSeguroProagro, SalvadorDeSeguroProagro>();
            _container.Register<ISalvadorDeSeguroProagroAcionado, SalvadorDeSeguroProagroAcionado>();
            _container.Register<IGeradorDeHistoricoDoSeguroProagro, GeradorDeHistoricoDoSeguroProagro>();
            _container.Register<IGeradorDePdfCompostoDoSeguroProagro, GeradorDePdfCompostoDoSeguroProagro>();
        }

        /// <summary>
        /// Single binding for SistemasDeProducao.
        /// </summary>
        private static void SistemasDeProducao()
        {
            _container.Register<ISalvadorDeSistemaDeProducao, SalvadorDeSistemaDeProducao>();
        }

        /// <summary>
        /// The PDF generator and the saver are bound separately, so either class can be replaced
        /// alone.
        /// </summary>
        private static void TermosDeQuitacao()
        {
            _container.Register<IGeradorDeTermoDeQuitacaoEmPdf, GeradorDeTermoDeQuitacaoEmPdf>();
            _container.Register<ISalvadorDeTermoDeQuitacao, SalvadorDeTermoDeQuitacao>();
        }

        /// <summary>
        /// Single binding for TiposDeCultura.
        /// </summary>
        private static void TiposDeCultura()
        {
            _container.Register<ISalvadorDeTipoDeCultura, SalvadorDeTipoDeCultura>();
        }

        /// <summary>
        /// Three deletion services, each its own service type with its own class.
        /// </summary>
        private static void TiposDeCulturaDaCedulaDeProdutorRural()
        {
            _container.Register<IExcluidorDeTipoDeCulturaDaCedulaDoProdutorRural, ExcluidorDeTipoDeCulturaDaCedulaDoProdutorRural>();
            _container.Register<IExcluidorDeTipoDeAnimalDaCedulaDoProdutorRural, ExcluidorDeTipoDeAnimalDaCedulaDoProdutorRural>();
            _container.Register<IExcluidorDeTipoDeMedidaDaCedulaDoProdutorRural, ExcluidorDeTipoDeMedidaDaCedulaDoProdutorRural>();
        }

        /// <summary>
        /// Last helper; like the others it only adds a registration and returns.
        /// </summary>
        private static void TiposDeEmprestimos()
        {
            _container.Register<ISalvadorDeTipoDeEmprestimo, SalvadorDeTipoDeEmprestimo>();
        }
    }
}

/*
 * Typed application settings kept as key/value rows in the context's Configuracoes set, with each
 * property using its own name as the key. A getter returns the stored value or, when no row
 * exists, stages a row holding the hard-coded default and returns that default. A setter updates
 * the row or stages a new one. Nothing reaches the database until Salvar, or another SaveChanges
 * on the same context, runs. After UsarCache, lookups read from an in-memory copy of all rows
 * loaded once, instead of querying for each property.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.CompilerServices;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Configuracoes
{
    public sealed class Configuracoes : IConfiguracoes
    {
        // Atributos
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// New rows are added through this set, and its Local view is where rows staged before a
        /// save are found.
        /// </summary>
        private readonly DbSet<Configuracao> _configuracoes;
        /// <summary>
        /// Once set to true it stays true for the lifetime of the instance, because no member turns
        /// it off.
        /// </summary>
        private bool _cache;
        /// <summary>
        /// Filled on the first cached lookup; an empty list counts as not yet loaded, so an empty
        /// table is queried again on each lookup.
        /// </summary>
        private List<Configuracao> _configuracoesEmCache = new List<Configuracao>();

        // Construtor
        public Configuracoes(IParceiroRuralContext context)
        {
            _context = context;
            _configuracoes = context.Configuracoes;
        }

        // Métodos públicos
        public void UsarCache()
        {
            // Call this before reading many settings so the table is read in one query rather than
            // one per property; rows changed in the database after that load are not seen by this
            // instance.
            _cache = true;
        }
        /// <summary>
        /// No accessor passes a key, so CallerMemberName supplies the property name and the getter
        /// and setter share the key "GrauMinimoDeJustificativaDaGarantia"; the argument to Get is
        /// only the fallback used when no row exists.
        /// </summary>
        public int GrauMinimoDeJustificativaDaGarantia
        {
            // For example, with no row the read returns 2 and stages a row of 2; with a stored row
            // of 5 it returns 5.
            get => Get(2);
            set => Set(value);
        }
        public string CorpoSolicitacaoFinanciamento
        {
            get => Get("");
            set => Set(value);
        }
        public int PrazoOperacao
        {
            get => Get(60);
            set => Set(value);
        }
        public int CodigoTipoEmprestimoComercial
        {
            get => Get(1);
            set => Set(value);
        }
        public decimal PorcentagemParaValorDaPropostaComercial
        {
            get => Get(30m);
            set => Set(value);
        }
        public decimal PorcentagemParaValorAstec
        {
            get => Get(2m);
            set => Set(value);
        }
        public int QuantidadeDiasValidadeMatricula
        {
            get => Get(150);
            set => Set(value);
        }
        public bool EmailHabilitado
        {
            // A missing boolean setting reads as false here and is staged as false, which cannot
            // be told apart from an explicitly stored false.
            get => Get(false);
            set => Set(value);
        }
        public string HostInternoAnaliseCredito
        {
            get => Get("10.32.19.19");
            set => Set(value);
        }
        public string HostExternoAnaliseCredito
        {
            get => Get("203.0.113.10");
            set => Set(value);
        }
        public int QuantidadeDiasPropostaReprovada
        {
            get => Get(720);
            set => Set(value);
        }
        public int QuantidadeDiasPropostaCancelada
        {
            get => Get(720);
            set => Set(value);
        }
        public string DenominacaoSocialDoTermoDeQuitacao
        {
            get => Get("Instituição Financeira Modelo Ltda.");
            set => Set(value);
        }
        public int QuantidadeDiasPropostaComoInativa
        {
            get => Get(20);
            set => Set(value);
        }
        public int QuantidadeDeDiasParaParaDeExibirPropostaInativa
        {
            get => Get(120);
            set => Set(value);
        }
        public int QuantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado
        {
            get => Get(10);
            set => Set(value);
        }
        public int QuantidadeDeDiasDePrazoParaEncaminharDossieDigital
        {
            get => Get(45);
            set => Set(value);
        }
        public DateTime DataDeCorteParaRecursosAguardandoLiberacao
        {
            get => Get(new DateTime(2020, 1, 1));
            set => Set(value);
        }

        public DateTime DataDeCorteParaEncaminharDossieDigital
        {
            get => Get(new DateTime(2020, 1, 1));
            set => Set(value);
        }
        public int QuantidadeDeDiasPropostaFinalizadas
        {
            get => Get(180);
            set => Set(value);
        }
        public decimal LimiteDeReceitaAnualBrutaParaPronamp
        {
            // The m suffix makes the default a decimal, so T is decimal and the row is read back
            // with that type.
            get => Get(2000000m);
            set => Set(value);
        }
        public decimal LimiteDeReceitaAnualBrutaParaPronaf
        {
            get => Get(415000m);
            set => Set(value);
        }
        public int RateioPadrao
        {
            get => Get(0);
            set => Set(value);
        }

        public string InstrucaoAoCadastrarAvalista
        {
            get => Get("O cadastro do avalista deve estar atualizado dentro do prazo de até 1 ano");
            set => Set(value);
        }

        public string Email
        {
            get => Get("nao-responda@cooperativa.example");
            set => Set(value);
        }
        public string SenhaDoEmail
        {
            get => Get("SENHA_DO_EMAIL");
            set => Set(value);
        }
        public string LoginDoSms
        {
            get => Get("usuario.sms");
            set => Set(value);
        }
        public string SenhaDoSms
        {
            get => Get("SENHA_DO_SMS");
            set => Set(value);
        }
        public bool SmsHabilitado
        {
            get => Get(true);
            set => Set(value);
        }
        public int IdUsuarioDaAutomacao
        {
            get => Get(0);
            set => Set(value);
        }
        public int CapacidadeDeAnaliseDiaria
        {
            get => Get(70);
            set => Set(value);
        }
        public string TextoParaNovaOperacao
        {
            get => Get("");
            set => Set(value);
        }
        public int QuantidadeDeDiasParaCobrarAgenciasSobrePendenciasDeAnexos
        {
            get => Get(20);
            set => Set(value);
        }
        public int QuantidadeDiasBemPassivelDeSeguro
        {
            get => Get(180);
            set => Set(value);
        }
        public int QuantidadeDiasPropostaComSeguroContratado
        {
            get =>Get(180);
            set => Set(value);
        }

        public int QuantidadeDiasTermoDeQuitacao
        {
            get => Get(180);
            set => Set(value);
        }
        public int QuantidadeDiasRecursoLiberado
        {
            get => Get(180);
            set => Set(value);
        }
        public string InstrucoesParaOTecnicoReferenteSolicitacaoProagro
        {
            get => Get("Para editar essa instrução vá na tela de configurações e edite o item 'Instruções para o técnico referente Solicitação Proagro'");
            set => Set(value);
        }
        public string InstrucoesParaOColaboradorImprimirPdfCompostoSolicitacaoProagro
        {
            get => Get("Para editar essa instrução vá na tela de configurações e edite o item 'Instruções para o colaborador imprimir PDF composto do Proagro'");
            set => Set(value);
        }
        public string InstrucoesParaAnaliseTecnica
        {
            get => Get("Para editar essa instrução vá na tela de configurações e edite o item 'Instruções para a análise da ASTEC.'");
            set => Set(value);
        }
        public string InstrucoesParaSureg
        {
            get => Get("Para editar essa instrução vá na tela de configurações e edite o item 'Instruções para a sede.'");
            set => Set(value);
        }
        public string InstrucoesParaAgencia
        {
            get => Get("Para editar essa instrução vá na tela de configurações e edite o item 'Instruções para a Agência.'");
            set => Set(value);
        }

        public int QuantidadeDeDiasParaAlertarSobreVencimentoDosAnexos
        {
            get => Get(10);
            // Values below 1 are raised to 1 before storing, so 0 or -3 becomes 1; the getter
            // applies no such bound to a row that already holds a smaller value.
            set => Set(Math.Max(value, 1));
        }
        public int PrazoParaLiberarOperacao
        {
            get => Get(34);
            set => Set(value);
        }
        public int PrazoParaAlertarSobreLiberarOperacao
        {
            get => Get(20);
            set => Set(value);
        }

        public decimal LimiteDeExposicao
        {
            get => Get(1500000m);
            set => Set(value);
        }
        public int TamanhoMaximoDeUpload
        {
            get => Get(5);
            set => Set(value);
        }
        public string ExtensoesPermitidasNoUpload
        {
            // The extensions are kept as one comma-separated string without dots; this class does
            // not split or validate it.
            get => Get("pdf,prn,txt,xls,doc,xlsx,docx,pptx,jpg,png,gif,bmp");
            set => Set(value);
        }
        public int TamanhoMaximoDeUploadDoRepositorio
        {
            get => Get(65);
            set => Set(value);
        }
        public string ExtensoesPermitidasNoUploadDoRepositorio
        {
            get => Get("pdf,zip,doc,docx,pptx");
            set => Set(value);
        }

        public string AutenticacaoUrl
        {
            get => Get("https://identidade.example/oauth2/token");
            set => Set(value);
        }
        public string AutenticacaoClientId
        {
            get => Get("CLIENT_ID");
            set => Set(value);
        }
        public string AutenticacaoClientSecret
        {
            get => Get("CLIENT_SECRET");
            set => Set(value);
        }
        public string EmailParaAutomacao
        {
            get => Get("automacao@exemplo.example");
            set => Set(value);
        }
        public string ServidorDeEmail
        {
            get => Get("smtp.office365.com");
            set => Set(value);
        }
        public int PortaDoServidorDeEmail
        {
            get => Get(587);
            set => Set(value);
        }
        public bool SslHabilitado
        {
            get => Get(true);
            set => Set(value);
        }

        public string IdUnidadesPilotoParaChecklistFacil
        {
            get => Get("");
            set => Set(value);
        }

        public string IdUnidadesPilotoParaFluxoNovo
        {
            // The unit ids are one comma-separated string; this class neither splits nor checks
            // them.
            get => Get("210,211,212,213,214,219,221,223,225,226,227,234,236,242,244,246,247,262,292,307");
            set => Set(value);
        }
        public bool ObrigarFluxoNovo
        {
            get => Get(false);
            set => Set(value);
        }
        public void Salvar()
        {
            // Commits every pending change tracked by the shared context, including default rows
            // staged by getters and any changes unrelated to settings.
            _context.SaveChanges();
        }

        // Métodos privados
        private T Get<T>(T valorPadrao, [CallerMemberName] string chave = null)
        {
            // T is inferred from the default's type, so the property's declared type decides how
            // the row is read back.
            var configuracao = BuscarConfiguracao<T>(chave);

            if (configuracao == null)
            {
                // A first read of a missing key therefore also schedules an insert: reading
                // PrazoOperacao on an empty table returns 60 and stages a PrazoOperacao row of 60.
                Set(valorPadrao, chave);
                return valorPadrao;
            }

            // When a row exists its value is returned as stored, and the default plays no part.
            return configuracao.Valor;
        }
        private void Set<T>(T valor, [CallerMemberName] string chave = null)
        {
            var configuracao = BuscarConfiguracao<T>(chave);

            if (configuracao == null)
            {
                configuracao = new Configuracao<T>(chave);
                // Adding the row to the set only stages the insert; its key is the calling
                // property's name.
                _configuracoes.Add(configuracao);
            }

            configuracao.Valor = valor;
        }
        /// <summary>
        /// Rows added since the last Salvar are in neither the database nor the cache list, so
        /// both lookups fall back to the context's local rows and a setting is added only once.
        /// </summary>
        private Configuracao<T> BuscarConfiguracao<T>(string chave)
        {
            // Sem cache faz uma consulta direta
            if (!_cache) return (_configuracoes.FirstOrDefault(q => q.Chave == chave) ?? _configuracoes.Local.FirstOrDefault(q => q.Chave == chave))?.Tipada<T>();

            // Com cache verifica se tem dados no cache, se não tem carrega
            if (!_configuracoesEmCache.Any()) _configuracoesEmCache = _configuracoes.ToList();

            // The match is a linear scan by exact key, and if a key appears more than once, the
            // first row found wins.
            return (_configuracoesEmCache.FirstOrDefault(q => q.Chave == chave) ?? _configuracoes.Local.FirstOrDefault(q => q.Chave == chave))?.Tipada<T>();
        }
    }
}

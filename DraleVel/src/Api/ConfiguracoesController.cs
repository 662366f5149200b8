using System;
using System.Data.Entity;
using ParceiroRural.Domain.Context;
using System.Linq;
using System.Web.Http;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    [RoutePrefix("api/configuracoes")]    
    public sealed class ConfiguracoesController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IConfiguracoes _configuracoes;

        public ConfiguracoesController(IParceiroRuralContext context, IConfiguracoes configuracoes)
        {
            _context = context;
            _configuracoes = configuracoes;
        }

        [HttpGet, Route]
        public IHttpActionResult All()
        {
            ConfiguracoesViewModel viewModel = new ConfiguracoesViewModel
            {
                GrauMinimoDeJustificativaDaGarantia = _configuracoes.GrauMinimoDeJustificativaDaGarantia,
                CorpoSolicitacaoFinanciamento = _configuracoes.CorpoSolicitacaoFinanciamento,
                PrazoOperacao = _configuracoes.PrazoOperacao,
                CodigoTipoEmprestimoComercial = _configuracoes.CodigoTipoEmprestimoComercial,
                PorcentagemParaValorDaPropostaComercial = _configuracoes.PorcentagemParaValorDaPropostaComercial,
                PorcentagemParaValorAstec = _configuracoes.PorcentagemParaValorAstec,
                QuantidadeDiasValidadeMatricula = _configuracoes.QuantidadeDiasValidadeMatricula,
                EmailHabilitado = _configuracoes.EmailHabilitado,
                HostInternoAnaliseCredito = _configuracoes.HostInternoAnaliseCredito,
                HostExternoAnaliseCredito = _configuracoes.HostExternoAnaliseCredito,
                QuantidadeDiasPropostaReprovada = _configuracoes.QuantidadeDiasPropostaReprovada,
                QuantidadeDiasPropostaCancelada = _configuracoes.QuantidadeDiasPropostaCancelada,
                DenominacaoSocialDoTermoDeQuitacao = _configuracoes.DenominacaoSocialDoTermoDeQuitacao,
                QuantidadeDiasTermoDeQuitacao = _configuracoes.QuantidadeDiasTermoDeQuitacao,
                InstrucoesParaOTecnicoReferenteSolicitacaoProagro = _configuracoes.InstrucoesParaOTecnicoReferenteSolicitacaoProagro,
                InstrucoesParaOColaboradorImprimirPdfCompostoSolicitacaoProagro = _configuracoes.InstrucoesParaOColaboradorImprimirPdfCompostoSolicitacaoProagro,
                InstrucoesParaAnaliseTecnica =_configuracoes.InstrucoesParaAnaliseTecnica,
                InstrucoesParaSureg = _configuracoes.InstrucoesParaSureg,
                InstrucoesParaAgencia = _configuracoes.InstrucoesParaAgencia,
                QuantidadeDeDiasParaAlertarSobreVencimentoDosAnexos = _configuracoes.QuantidadeDeDiasParaAlertarSobreVencimentoDosAnexos,
                QuantidadeDiasBemPassivelDeSeguro = _configuracoes.QuantidadeDiasBemPassivelDeSeguro,
                QuantidadeDiasPropostaComSeguroContratado = _configuracoes.QuantidadeDiasPropostaComSeguroContratado,
                QuantidadeDiasPropostaComoInativa = _configuracoes.QuantidadeDiasPropostaComoInativa,
                QuantidadeDeDiasParaParaDeExibirPropostaInativa = _configuracoes.QuantidadeDeDiasParaParaDeExibirPropostaInativa,
                QuantidadeDiasRecursoLiberado = _configuracoes.QuantidadeDiasRecursoLiberado,
                QuantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado = _configuracoes.QuantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado,
                DataDeCorteParaRecursosAguardandoLiberacao = _configuracoes.DataDeCorteParaRecursosAguardandoLiberacao,
                QuantidadeDeDiasParaCobrarAgenciasSobrePendenciasDeAnexos = _configuracoes.QuantidadeDeDiasParaCobrarAgenciasSobrePendenciasDeAnexos,
                QuantidadeDeDiasDePrazoParaEncaminharDossieDigital = _configuracoes.QuantidadeDeDiasDePrazoParaEncaminharDossieDigital,
                DataDeCorteParaEncaminharDossieDigital = _configuracoes.DataDeCorteParaEncaminharDossieDigital,
                QuantidadeDeDiasPropostaFinalizadas = _configuracoes.QuantidadeDeDiasPropostaFinalizadas,
                LimiteDeReceitaAnualBrutaParaPronamp = _configuracoes.LimiteDeReceitaAnualBrutaParaPronamp,
                LimiteDeReceitaAnualBrutaParaPronaf = _configuracoes.LimiteDeReceitaAnualBrutaParaPronaf,
                RateioPadrao = _configuracoes.RateioPadrao,
                InstrucaoAoCadastrarAvalista = _configuracoes.InstrucaoAoCadastrarAvalista,
                Email = _configuracoes.Email,
                SenhaDoEmail = null,
                LoginDoSms = _configuracoes.LoginDoSms,
                SenhaDoSms = null,
                SmsHabilitado = _configuracoes.SmsHabilitado,
                IdUsuarioDaAutomacao = _configuracoes.IdUsuarioDaAutomacao,
                TextoParaNovaOperacao = _configuracoes.TextoParaNovaOperacao,
                CapacidadeDeAnaliseDiaria = _configuracoes.CapacidadeDeAnaliseDiaria,
                PrazoParaLiberarOperacao = _configuracoes.PrazoParaLiberarOperacao,
                PrazoParaAlertarSobreLiberarOperacao = _configuracoes.PrazoParaAlertarSobreLiberarOperacao,
                LimiteDeExposicao = _configuracoes.LimiteDeExposicao,
                TamanhoMaximoDeUpload = _configuracoes.TamanhoMaximoDeUpload,
                ExtensoesPermitidasNoUpload = _configuracoes.ExtensoesPermitidasNoUpload,
                TamanhoMaximoDeUploadDoRepositorio = _configuracoes.TamanhoMaximoDeUploadDoRepositorio,
                ExtensoesPermitidasNoUploadDoRepositorio = _configuracoes.ExtensoesPermitidasNoUploadDoRepositorio,
                AutenticacaoUrl = _configuracoes.AutenticacaoUrl,
                AutenticacaoClientId = _configuracoes.AutenticacaoClientId,
                AutenticacaoClientSecret = null,
                EmailParaAutomacao = _configuracoes.EmailParaAutomacao,
                ServidorDeEmail = _configuracoes.ServidorDeEmail,
                PortaDoServidorDeEmail = _configuracoes.PortaDoServidorDeEmail,
                SslHabilitado = _configuracoes.SslHabilitado,
                IdUnidadesPilotoParaChecklistFacil = _configuracoes.IdUnidadesPilotoParaChecklistFacil,
                IdUnidadesPilotoParaFluxoNovo = _configuracoes.IdUnidadesPilotoParaFluxoNovo,
                ObrigarFluxoNovo = _configuracoes.ObrigarFluxoNovo
            };

            return Success(viewModel);
        }

        [HttpPost, Route("~/api/Configuracoes")]
        public IHttpActionResult Save(ConfiguracoesViewModel viewModel)
        {
            _configuracoes.UsarCache();

            _configuracoes.GrauMinimoDeJustificativaDaGarantia = viewModel.GrauMinimoDeJustificativaDaGarantia;
            _configuracoes.CorpoSolicitacaoFinanciamento = viewModel.CorpoSolicitacaoFinanciamento;
            _configuracoes.PrazoOperacao = viewModel.PrazoOperacao;
            _configuracoes.CodigoTipoEmprestimoComercial = viewModel.CodigoTipoEmprestimoComercial;
            _configuracoes.PorcentagemParaValorDaPropostaComercial = viewModel.PorcentagemParaValorDaPropostaComercial;
            _configuracoes.PorcentagemParaValorAstec = viewModel.PorcentagemParaValorAstec;
            _configuracoes.QuantidadeDiasValidadeMatricula = viewModel.QuantidadeDiasValidadeMatricula;
            _configuracoes.EmailHabilitado = viewModel.EmailHabilitado;
            _configuracoes.HostInternoAnaliseCredito = viewModel.HostInternoAnaliseCredito;
            _configuracoes.HostExternoAnaliseCredito = viewModel.HostExternoAnaliseCredito;
            _configuracoes.QuantidadeDiasPropostaReprovada = viewModel.QuantidadeDiasPropostaReprovada;
            _configuracoes.QuantidadeDiasPropostaCancelada = viewModel.QuantidadeDiasPropostaCancelada;
            _configuracoes.DenominacaoSocialDoTermoDeQuitacao = viewModel.DenominacaoSocialDoTermoDeQuitacao;
            _configuracoes.QuantidadeDiasTermoDeQuitacao = viewModel.QuantidadeDiasTermoDeQuitacao;
            _configuracoes.InstrucoesParaOTecnicoReferenteSolicitacaoProagro = viewModel.InstrucoesParaOTecnicoReferenteSolicitacaoProagro;
            _configuracoes.InstrucoesParaOColaboradorImprimirPdfCompostoSolicitacaoProagro = viewModel.InstrucoesParaOColaboradorImprimirPdfCompostoSolicitacaoProagro;
            _configuracoes.InstrucoesParaAnaliseTecnica = viewModel.InstrucoesParaAnaliseTecnica;
            _configuracoes.InstrucoesParaSureg = viewModel.InstrucoesParaSureg;
            _configuracoes.InstrucoesParaAgencia = viewModel.InstrucoesParaAgencia;
            _configuracoes.QuantidadeDeDiasParaAlertarSobreVencimentoDosAnexos = viewModel.QuantidadeDeDiasParaAlertarSobreVencimentoDosAnexos;
            _configuracoes.QuantidadeDiasBemPassivelDeSeguro = viewModel.QuantidadeDiasBemPassivelDeSeguro;
            _configuracoes.QuantidadeDiasPropostaComSeguroContratado = viewModel.QuantidadeDiasPropostaComSeguroContratado;
            _configuracoes.QuantidadeDiasPropostaComoInativa = viewModel.QuantidadeDiasPropostaComoInativa;
            _configuracoes.QuantidadeDeDiasParaParaDeExibirPropostaInativa = viewModel.QuantidadeDeDiasParaParaDeExibirPropostaInativa;
            _configuracoes.QuantidadeDiasRecursoLiberado = viewModel.QuantidadeDiasRecursoLiberado;
            _configuracoes.QuantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado = viewModel.QuantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado;
            _configuracoes.DataDeCorteParaRecursosAguardandoLiberacao = viewModel.DataDeCorteParaRecursosAguardandoLiberacao;
            _configuracoes.QuantidadeDeDiasParaCobrarAgenciasSobrePendenciasDeAnexos = viewModel.QuantidadeDeDiasParaCobrarAgenciasSobrePendenciasDeAnexos;
            _configuracoes.QuantidadeDeDiasDePrazoParaEncaminharDossieDigital = viewModel.QuantidadeDeDiasDePrazoParaEncaminharDossieDigital;
            _configuracoes.DataDeCorteParaEncaminharDossieDigital = viewModel.DataDeCorteParaEncaminharDossieDigital;
            _configuracoes.QuantidadeDeDiasPropostaFinalizadas = viewModel.QuantidadeDeDiasPropostaFinalizadas;
            _configuracoes.LimiteDeReceitaAnualBrutaParaPronamp = viewModel.LimiteDeReceitaAnualBrutaParaPronamp;
            _configuracoes.LimiteDeReceitaAnualBrutaParaPronaf = viewModel.LimiteDeReceitaAnualBrutaParaPronaf;
            _configuracoes.RateioPadrao = viewModel.RateioPadrao;
            _configuracoes.InstrucaoAoCadastrarAvalista = viewModel.InstrucaoAoCadastrarAvalista;
            _configuracoes.Email = viewModel.Email;
            _configuracoes.SenhaDoEmail = string.IsNullOrEmpty(viewModel.SenhaDoEmail) ? _configuracoes.SenhaDoEmail : viewModel.SenhaDoEmail;
            _configuracoes.LoginDoSms = viewModel.LoginDoSms;
            _configuracoes.SenhaDoSms = string.IsNullOrEmpty(viewModel.SenhaDoSms) ? _configuracoes.SenhaDoSms : viewModel.SenhaDoSms;
            _configuracoes.SmsHabilitado = viewModel.SmsHabilitado;
            _configuracoes.IdUsuarioDaAutomacao = viewModel.IdUsuarioDaAutomacao;
            _configuracoes.TextoParaNovaOperacao = viewModel.TextoParaNovaOperacao;
            _configuracoes.CapacidadeDeAnaliseDiaria = viewModel.CapacidadeDeAnaliseDiaria;
            _configuracoes.PrazoParaLiberarOperacao = viewModel.PrazoParaLiberarOperacao;
            _configuracoes.PrazoParaAlertarSobreLiberarOperacao = viewModel.PrazoParaAlertarSobreLiberarOperacao;
            _configuracoes.LimiteDeExposicao = viewModel.LimiteDeExposicao;
            _configuracoes.TamanhoMaximoDeUpload = viewModel.TamanhoMaximoDeUpload;
            _configuracoes.ExtensoesPermitidasNoUpload = viewModel.ExtensoesPermitidasNoUpload;
            _configuracoes.TamanhoMaximoDeUploadDoRepositorio = viewModel.TamanhoMaximoDeUploadDoRepositorio;
            _configuracoes.ExtensoesPermitidasNoUploadDoRepositorio = viewModel.ExtensoesPermitidasNoUploadDoRepositorio;
            _configuracoes.AutenticacaoUrl = viewModel.AutenticacaoUrl;
            _configuracoes.AutenticacaoClientId = viewModel.AutenticacaoClientId;
            _configuracoes.AutenticacaoClientSecret = string.IsNullOrEmpty(viewModel.AutenticacaoClientSecret) ? _configuracoes.AutenticacaoClientSecret : viewModel.AutenticacaoClientSecret;
            _configuracoes.EmailParaAutomacao = viewModel.EmailParaAutomacao;
            _configuracoes.ServidorDeEmail = viewModel.ServidorDeEmail;
            _configuracoes.PortaDoServidorDeEmail = viewModel.PortaDoServidorDeEmail;
            _configuracoes.SslHabilitado = viewModel.SslHabilitado;
            _configuracoes.IdUnidadesPilotoParaChecklistFacil = viewModel.IdUnidadesPilotoParaChecklistFacil;
            _configuracoes.IdUnidadesPilotoParaFluxoNovo = viewModel.IdUnidadesPilotoParaFluxoNovo;
            _configuracoes.ObrigarFluxoNovo = viewModel.ObrigarFluxoNovo;
            _configuracoes.Salvar();

            return Success("Configurações salvas com sucesso");
        }

        [HttpGet, Route("~/api/Configuracoes/{chave}")]
        public IHttpActionResult Get(string chave)
        {
            Configuracao configuracao = _context.Configuracoes.First(q => q.Chave == chave);

            // The passwords and the client secret are not sent to the client, as in the full read above.
            var segredos = new[] { nameof(IConfiguracoes.SenhaDoEmail), nameof(IConfiguracoes.SenhaDoSms), nameof(IConfiguracoes.AutenticacaoClientSecret) };
            return Success(segredos.Contains(chave, StringComparer.OrdinalIgnoreCase) ? null : configuracao.Valor);
        }
    }
}

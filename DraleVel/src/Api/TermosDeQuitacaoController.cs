/*
 * Reads and saves the TermoDeQuitacao attached to a Proposta, keyed by the proposal's id. Get
 * returns one of two shapes. If the proposal has no term yet, it returns a prefill built from the
 * proposal's Associado and AnaliseCelulaDigitacao. Otherwise it returns the saved term with its
 * Beneficiario, DividaLiquidada and Registros. Save rebuilds that whole graph from the posted view
 * model, sets the controller's user as colaborador, passes the graph to the injected saver and
 * then calls SaveChanges on the context.
 */
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.TermosDeQuitacao;
using ParceiroRural.Domain.TermosDeQuitacao.Enums;
using ParceiroRural.Domain.ViewModels.TermosDeQuitacao;

namespace DraleVel.Api
{
    /// <summary>
    /// Here id is required and is the proposal id; Save takes no id parameter and reads IdProposta
    /// from the body instead.
    /// </summary>
    [RoutePrefix("api/TermosDeQuitacao/{id}")]
    public sealed class TermosDeQuitacaoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeTermoDeQuitacao _salvadorDeTermoDeQuitacao;

        public TermosDeQuitacaoController(IParceiroRuralContext context, ISalvadorDeTermoDeQuitacao salvadorDeTermoDeQuitacao)
        {
            _context = context;
            _salvadorDeTermoDeQuitacao = salvadorDeTermoDeQuitacao;
        }
         
        [HttpGet]
        public IHttpActionResult Get(int id)
        {
            // Find uses the proposal id, and Associado, AnaliseCelulaDigitacao and TermoDeQuitacao
            // are then read through the proposal's navigation properties.
            var proposta = _context.Propostas.Find(id);
            var associado = proposta.Associado;
            var analiseCelula = proposta.AnaliseCelulaDigitacao;
            var termoDeQuitacao = proposta.TermoDeQuitacao;

            if (termoDeQuitacao == null)
            {
                // Prefill for a new term: beneficiary data comes from the associate, and the debt
                // fields come from AnaliseCelulaDigitacao, left null through ?. when that analysis
                // is missing. The document type is sent as the enum's integer plus one, so 0
                // becomes 1, whereas the saved-term branch below sends Beneficiario.TipoDocumento
                // as stored.
                var viewModelAssociado = new
                {
                    IdProposta = id,
                    Beneficiario = new
                    {
                        Nome = associado.Nome,
                        Documento = associado.Documento,
                        TipoDocumento = (int)associado.TipoDocumento + 1,
                    },
                    DividaLiquidada = new
                    {
                        NumeroDoTitulo = analiseCelula?.NumeroCedulaSiac,
                        DataDeVencimento = analiseCelula?.VencimentoCedulaSiac,
                    }
                };

                return Success(viewModelAssociado);
            }
            
            // For an existing term, ids and fields are copied from the stored entities. The
            // Registros projection is a deferred Select, so the records are enumerated when the
            // response object is consumed, not here.
            var viewModel = new
            {
                IdProposta = id,
                IdBeneficiario = termoDeQuitacao.IdBeneficiario,
                IdDividaLiquidada = termoDeQuitacao.IdDividaLiquidada,
                IdColaborador = termoDeQuitacao.IdColaborador,
                Data = termoDeQuitacao.Data,
                DataDeImpressao = termoDeQuitacao.DataDeImpressao,
                Particularidade = termoDeQuitacao.Particularidade,
                Tipo = termoDeQuitacao.Tipo,
                Beneficiario = new
                {
                    Id = termoDeQuitacao.Beneficiario.Id,
                    Nome = termoDeQuitacao.Beneficiario.Nome,
                    Documento = termoDeQuitacao.Beneficiario.Documento,
                    TipoDocumento = termoDeQuitacao.Beneficiario.TipoDocumento,
                    Endereco = termoDeQuitacao.Beneficiario.Endereco,
                    Cidade = termoDeQuitacao.Beneficiario.Cidade,
                    Cep = termoDeQuitacao.Beneficiario.Cep,
                    Bairro = termoDeQuitacao.Beneficiario.Bairro
                },
                DividaLiquidada = new
                {
                    Id = termoDeQuitacao.DividaLiquidada.Id,
                    IdTipoDeInstrumentoDeCredito = termoDeQuitacao.DividaLiquidada.IdTipoDeInstrumentoDeCredito,
                    NumeroDoTitulo = termoDeQuitacao.DividaLiquidada.NumeroDoTitulo,
                    DataDaCelebracao = termoDeQuitacao.DividaLiquidada.DataDaCelebracao,
                    DataDeVencimento = termoDeQuitacao.DividaLiquidada.DataDeVencimento,
                    ValorOriginal = termoDeQuitacao.DividaLiquidada?.ValorOriginal,
                },
                Registros = termoDeQuitacao?.Registros.Select(q => new
                {
                    Id = q.Id,
                    IdTermoDeQuitacao = q.IdTermoDeQuitacao,
                    Numero = q.Numero,
                    Matricula = q.Matricula,
                    Livro = q.Livro,
                    Nome = q.Nome,
                })
            };
            
            return Success(viewModel);
        }

        [HttpPost]
        public IHttpActionResult Save([FromBody] TermoDeQuitacaoViewModel viewModel)
        {
            
            // A new TermoDeQuitacao is built on every call, and IdColaborador comes from the
            // controller's Usuario, not from the posted data.
            var termoDeQuitacao = new TermoDeQuitacao
            {
                IdProposta = viewModel.IdProposta,
                IdBeneficiario = viewModel.IdBeneficiario,
                IdDividaLiquidada = viewModel.IdDividaLiquidada,
                IdColaborador = Usuario.Id,
                Data = viewModel.Data,
                DataDeImpressao = viewModel.DataDeImpressao,
                Particularidade = viewModel.Particularidade,
                Tipo = viewModel.Tipo,
            };
            
            // Beneficiario and DividaLiquidada keep the Id sent by the client, so Salvar receives
            // whatever id the view model carried, zero included.
            var beneficiario = new Beneficiario
            {
                Id = viewModel.Beneficiario.Id,
                Nome = viewModel.Beneficiario.Nome,
                TipoDocumento = viewModel.Beneficiario.TipoDocumento,
                Documento = viewModel.Beneficiario.Documento,
                Endereco = viewModel.Beneficiario.Endereco,
                Cidade = viewModel.Beneficiario.Cidade,
                Cep = viewModel.Beneficiario.Cep,
                Bairro = viewModel.Beneficiario.Bairro
            };
            
            var dividaLiquidada = new DividaLiquidada
            {
                Id = viewModel.DividaLiquidada.Id,
                IdTipoDeInstrumentoDeCredito = viewModel.DividaLiquidada.IdTipoDeInstrumentoDeCredito,
                NumeroDoTitulo = viewModel.DividaLiquidada.NumeroDoTitulo,
                DataDaCelebracao = viewModel.DividaLiquidada.DataDaCelebracao,
                DataDeVencimento = viewModel.DividaLiquidada.DataDeVencimento,
                ValorOriginal = viewModel.DividaLiquidada.ValorOriginal
            };
            
            // ToList materializes the records, so Registros holds a concrete list rather than a
            // deferred query over the view model.
            var registros = viewModel.Registros.Select(registroViewModel => new Registro
            {
                Id = registroViewModel.Id,
                IdTermoDeQuitacao = registroViewModel.IdTermoDeQuitacao,
                Livro = registroViewModel.Livro,
                Matricula = registroViewModel.Matricula,
                Nome = registroViewModel.Nome,
                Numero = registroViewModel.Numero
            
            }).ToList();

            // The three parts are attached as navigation properties, so Salvar receives the term
            // with its beneficiary, debt and records as one graph.
            termoDeQuitacao.Beneficiario = beneficiario;
            termoDeQuitacao.DividaLiquidada = dividaLiquidada;
            termoDeQuitacao.Registros = registros;
            
            _salvadorDeTermoDeQuitacao.Salvar(termoDeQuitacao);
            // SaveChanges runs on this controller's context after Salvar returns, whereas the Save
            // actions of the other controllers here leave committing to their saver.
            _context.SaveChanges();
            
            return Success("Termo de quitação salvo com sucesso!");
        }
    }
}

using IronBug.Mappers;
using IronBug.Pagination;
using System.Linq;
using System.Web.Http;
using System.Data.Entity;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.AnexosNecessario;
using ParceiroRural.Domain.ViewModels.Filters;
using DraleVel.Services;
using ParceiroRural.Domain.Relatorios.Enums;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Configuracoes;
using IronBug.Helpers;
using System.Collections.Generic;
using ParceiroRural.Domain.CamposDinamicos;
using System;

namespace DraleVel.Api
{
    /// <summary>
    /// API utilizada para consultar ou manipular os anexos necessários dentro do sistema.
    /// </summary>
    [RoutePrefix("api/AnexosNecessarios/{id?}")]
    public sealed partial class AnexosNecessariosController : BaseApiController
    {
        #region Fields

        /// <summary>
        /// This is the database context used for every query and for removal.
        /// </summary>
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Saving is handed to this service, and the controller does not validate the request
        /// itself.
        /// </summary>
        private readonly ISalvadorDeAnexoNecessario _salvadorDeAnexoNecessario;
        /// <summary>
        /// The session service is injected and kept for this controller.
        /// </summary>
        private readonly SessionService _sessionService;
        /// <summary>
        /// This service pairs each required attachment type with its attachments when
        /// CarregarAnexos runs.
        /// </summary>
        private readonly IListadorDeAnexos _listadorDeAnexos;
        /// <summary>
        /// This supplies the pilot unit list that decides whether custom fields are sent.
        /// </summary>
        private readonly IConfiguracoes _configuracoes;
        #endregion

        #region Constructor

        /// <summary>
        /// Inicia uma nova instância da <see cref="AnexosNecessariosController"/>
        /// </summary>
        /// <param name="context"></param>
        /// <param name="salvadorDeAnexoNecessario"></param>
        /// <param name="sessionService"></param>
        /// <param name="listadorDeAnexos"></param>
        /// <param name="configuracoes"></param>
        public AnexosNecessariosController(IParceiroRuralContext context, ISalvadorDeAnexoNecessario salvadorDeAnexoNecessario, SessionService sessionService, 
            IListadorDeAnexos listadorDeAnexos, IConfiguracoes configuracoes)
        {
            // Every dependency comes from the constructor and is not replaced afterwards.
            this._context = context;
            this._salvadorDeAnexoNecessario = salvadorDeAnexoNecessario;
            this._sessionService = sessionService;
            this._listadorDeAnexos = listadorDeAnexos;
            this._configuracoes = configuracoes;
        }

        #endregion

        #region Actions

        /// <summary>
        /// Lista os <see cref="AnexoNecessario"/> com paginação.
        /// </summary>
        /// <param name="filter">Filtro para listar os anexos.</param>
        /// <returns>Uma lista de <see cref="AnexoNecessarioListViewModel" />.</returns>
        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri]AnexoNecessarioQueryFilter filter)
        {
            //obtém a consulta dos anexos necessários
            var consulta = this._context.AnexosNecessarios.AsNoTracking().AsQueryable();

            //se o campo de pesquisa foi informado
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                //realiza o filtro dos anexos necessários para a propriedade descrição
                consulta = consulta.Where(q => q.Descricao.Contains(filter.Search));
            }

            //se o local de uso foi selecionado
            if (filter.LocalDeUso != default(LocalDeUso))
            {
                //realiza o filtro por local de uso dos anexos
                consulta = consulta.Where(q => (int)q.LocalUso == (int)filter.LocalDeUso);
            }

            //se o anexo está ativo
            if (filter.Ativo != TipoDeFiltroNullBoolean.Todos)
            {
                //obtém o valor do filtro de ativo
                var ativo = filter.Ativo == TipoDeFiltroNullBoolean.Sim;

                //realiza o filtro dos anexos
                consulta = consulta.Where(q => q.Ativo == ativo);
            }

            //se o anexo é obrigatório
            if (filter.Obrigatorio != TipoDeFiltroNullBoolean.Todos)
            {
                //obtém o valor do filtro de obrigatório
                var obrigatorio = filter.Obrigatorio == TipoDeFiltroNullBoolean.Sim;

                //realiza o filtro dos anexos
                consulta = consulta.Where(q => q.Obrigatorio == obrigatorio);
            }

            //se deve remover garanantias
            if (filter.RemoverGarantias.HasValue)
            {
                //se irá remover as garantias
                if (filter.RemoverGarantias.Value)
                {
                    //realiza essa remoção no filtro
                    consulta = consulta.Where(q => (int)q.LocalUso != (int)LocalDeUso.Garantia);
                }
            }

            //se pode adicionar tipo de empréstimo
            if (filter.PodeAdicionarTipoDeEmprestimo.HasValue)
            {
                //se pode
                if(filter.PodeAdicionarTipoDeEmprestimo.Value)
                {
                    //realiza essa validação no filtro
                    consulta = consulta.Where(q => q.LocalUso == LocalDeUso.FormaDeAnexar || q.LocalUso == LocalDeUso.Agroindustria);
                }
            }

            //obtém a partir do filtro os anexos necessários paginados
            var dadosPaginados = consulta.Paginate(filter);

            //adiciona os campos que podem ser ordenados
            dadosPaginados.AddSorterField(q => q.Descricao);
            // Only description and order can be used for sorting. Any other sort field asked for
            // by the client is not registered here.
            dadosPaginados.AddSorterField(q => q.Ordem);

            //retorna os dados completos
            return Page<AnexoNecessarioListViewModel>(dadosPaginados);
        }

        /// <summary>
        /// Salva as informações do <see cref="AnexoNecessario"/> informado.
        /// </summary>
        /// <param name="viewModel">Informações do anexo.</param>
        /// <returns>Resposta da requisição.</returns>
        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody]AnexoNecessarioRequest viewModel)
        {
            //chama o método que salva as informações do anexo necessário no banco
            this._salvadorDeAnexoNecessario.Salvar(viewModel);

            //retorna mensagem de sucesso
            return this.Success("Anexo necessário salvo com sucesso");
        }

        /// <summary>
        /// Remove o <see cref="AnexoNecessario"/>.
        /// </summary>
        /// <param name="id">Identificador do anexo.</param>
        /// <returns>Resposta da requisição.</returns>
        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id)
        {
            //obtém a entidade a partir do id
            var anexoNecessario = this._context.AnexosNecessarios.Find(id);

            //se a entidade é nula
            if (anexoNecessario == null)
            {
                //retorna retorno não encontrado
                return this.NotFound();
            }

            //remove a entidade do contexto
            this._context.AnexosNecessarios.Remove(anexoNecessario);

            //salva as alterações no banco
            this._context.SaveChanges();

            //retorna mensagem de sucesso
            return this.Success("Anexo necessário removido com sucesso");
        }

        /// <summary>
        /// Obtém as informações do <see cref="AnexoNecessario"/>.
        /// </summary>
        /// <param name="id">Identificador do anexo.</param>
        /// <returns>Um <see cref="AnexoNecessario"/> com resposta em caso de sucesso.</returns>
        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            //obtém o anexo necessário
            var anexoNecessario = this._context.AnexosNecessarios
                .Include(q => q.AnexosNecessarios)
                .Include(q => q.AnexoNecessarioTiposDeEmprestimo)
                .Include(q => q.AnexoNecessarioTiposDeGarantia)
                .FirstOrDefault(q => q.Id == id);

            //se anexo necessário é nulo
            if (anexoNecessario == null)
            {
                //retorna retorno não encontrado
                return this.NotFound();
            }

            //retorna as informações do anexo necessário
            return Success(new
            {
                anexoNecessario.Id,
                anexoNecessario.IdAnexoNecessario,
                anexoNecessario.IdAnexoNecessarioSubstituto,
                anexoNecessario.Descricao,
                anexoNecessario.DescricaoParaContratacao,
                anexoNecessario.DicaAoAnexar,
                anexoNecessario.DicaParaOAnalista,
                anexoNecessario.PalavrasChaves,
                anexoNecessario.LocalUso,
                anexoNecessario.Multiplo,
                anexoNecessario.SolicitarVencimentoAoCadastrar,
                anexoNecessario.SolicitarQuandoEmpregador,
                anexoNecessario.SolicitarJustificativaBacenVencido,
                anexoNecessario.Obrigatorio,
                anexoNecessario.Ativo,
                anexoNecessario.Excluido,
                anexoNecessario.Ordem,
                anexoNecessario.AnosVencimento,
                anexoNecessario.ObrigatorioPdf,
                anexoNecessario.AdicionarCodigoPropostaQuandoPdf,
                anexoNecessario.EnviarDuranteIntegracao,
                anexoNecessario.DeveSerAnexadoAoKit,
                anexoNecessario.DeveSerAnexadoAoKitAssinaturaEletronica,
                anexoNecessario.DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro,
                anexoNecessario.VisivelNaCelulaDeDigitacao,
                anexoNecessario.SolicitarEmissaoAoCadastrar,
                anexoNecessario.SolicitarValorDaComprovacao,
                anexoNecessario.DicaEmAlertaParaDossie,
                anexoNecessario.ApresentarIndividualmenteNoKit,
                anexoNecessario.Finame,
                anexoNecessario.DeveCopiarAoDuplicar,
                anexoNecessario.Tipo,
                anexoNecessario.FluxoAntigo,
                AnexosNecessarios = anexoNecessario.AnexosNecessarios.Select(q => new
                {
                    q.Id,
                    q.Descricao,
                    q.DicaAoAnexar,
                    q.LocalUso,
                    q.Ativo,
                    q.Obrigatorio,
                    q.Ordem
                }),
                AnexoNecessarioTiposDeGarantia = anexoNecessario.AnexoNecessarioTiposDeGarantia.Select(q => new
                {
                    q.TipoDeGarantia.Id,
                    q.TipoDeGarantia.Descricao,
                    q.TipoDeGarantia.Reforco,
                    q.TipoDeGarantia.Ativo,
                    q.TipoDeGarantia.Excluido,
                    q.TipoDeGarantia.SolicitarGrau,
                    q.TipoDeGarantia.SolicitarTipoDeInstrumentoDeCredito,
                    q.TipoDeGarantia.PermitirQualquerPortePatrimonialNaCapag
                }),
                AnexoNecessarioTiposDeEmprestimo =
                    anexoNecessario.AnexoNecessarioTiposDeEmprestimo.Select(q => new
                    {
                        q.TipoDeEmprestimo.Id,
                        q.TipoDeEmprestimo.Descricao,
                        q.TipoDeEmprestimo.Codigo,
                        q.TipoDeEmprestimo.Composicao
                    }),
            });
        }

        /// <summary>
        /// Lista todos os <see cref="AnexoNecessario"/> ativos.
        /// </summary>
        /// <returns>Uma lista de <see cref="AnexoNecessarioViewModel"/>.</returns>
        [HttpGet]
        [Route("~/api/AnexosNecessarios/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            //obtém os anexos necessários ordenados por descrição
            var anexosNecessarios = this._context.AnexosNecessarios
                .Include(q => q.AnexoNecessarioSubstituto)
                .AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido)
                .OrderBy(q => q.Descricao);

            //retorna a lista de anexos
            return this.Map<AnexoNecessarioViewModel[]>(anexosNecessarios);
        }

        /// <summary>
        /// Lista todos os <see cref="AnexoNecessario"/> ativos de forma simples.
        /// </summary>
        /// <returns>Uma lista de <see cref="AnexoNecessarioSimpleViewModel"/>.</returns>
        [HttpGet]
        [Route("~/api/AnexosNecessarios/ListarTodosSimples")]
        public IHttpActionResult ListarTodosSimples()
        {
            //obtém os anexos necessários ordenados por descrição
            var anexosNecessarios = this._context.AnexosNecessarios
                .Include(q => q.AnexoNecessarioSubstituto)
                .AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido)
                .OrderBy(q => q.Descricao);

            //retorna a lista de anexos
            return this.Map<AnexoNecessarioSimpleViewModel[]>(anexosNecessarios);
        }

        /// <summary>
        /// Lista os <see cref="AnexoNecessario"/> que possuem anexos associados ao identificador informado.
        /// </summary>
        /// <returns>Uma lista de <see cref="AnexoNecessarioViewModel"/>.</returns>
        [HttpGet]
        [Route("~/api/AnexosNecessarios/ListarPorProposta/{id?}")]
        public IHttpActionResult ListarPorProposta(int id)
        {
            //obtém os anexos necessários ordenados por ordem
            var anexosNecessarios = this._context.AnexosNecessarios
                .AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido)
                .OrderBy(q => q.Ordem)
                .Map()
                .To<AnexoNecessarioViewModel[]>();

            //realiza a busca dos anexos
            var anexos = this._context.Anexos.Where(PredicateDeAnexos(id));

            //percorre os anexos necessários
            foreach (var viewModel in anexosNecessarios)
            {
                //obtém e atribui os anexos associados ao anexo necessário no filtro atual
                viewModel.Anexos = anexos.Where(q => q.IdAnexoNecessario == viewModel.Id).Map().To<AnexoViewModel[]>();
            }

            //retorna apenas os itens que possui anexos
            return this.Map<AnexoNecessarioViewModel[]>(anexosNecessarios.Where(q => q.Anexos.Any()));
        }

        /// <summary>
        /// Lista os <see cref="AnexoNecessario"/> associados ao tipo de empréstimo.
        /// </summary>
        /// <returns>Uma lista de <see cref="AnexoNecessarioListViewModel"/>.</returns>
        [HttpGet]
        [Route("~/api/AnexosNecessarios/ListarPorTipoDeEmprestimo/{id?}")]
        public IHttpActionResult ListarPorTipoDeEmprestimo(int id)
        {
            //obtém os anexos necessários ordenados por ordem
            var anexosNecessarios = this._context.AnexosNecessarios
                .AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido && q.AnexoNecessarioTiposDeEmprestimo.Any(x => x.IdTipoEmprestimo == id))
                .OrderBy(q => q.Ordem);

            //retorna a lista de anexos
            return this.Map<AnexoNecessarioListViewModel[]>(anexosNecessarios);
        }

        /// <summary>
        /// Lista os <see cref="AnexoNecessario"/> que se aplicam ao tipo de empréstimo.
        /// </summary>
        /// <returns>Uma lista de <see cref="AnexoNecessarioListViewModel"/>.</returns>
        [HttpGet]
        [Route("~/api/AnexosNecessarios/ListarPorRegraDeTipoDeEmprestimo/{id?}")]
        public IHttpActionResult ListarPorRegraDeTipoDeEmprestimo(int id)
        {
            // The allowed usage places are read into a local before the query is built. The query
            // only uses the values gathered here, and items whose usage place is not in the list
            // never appear.
            var locaisDeUso = LocaisDeUso();
            //obtém os anexos necessários ordenados por ordem
            var anexosNecessarios = this._context.AnexosNecessarios
                .AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido 
                    && locaisDeUso.Contains(q.LocalUso) //locais de uso
                    && (!q.AnexoNecessarioTiposDeEmprestimo.Any() || q.AnexoNecessarioTiposDeEmprestimo.Any(a => a.IdTipoEmprestimo == id)) //associados ao tipo de empréstimo ou todos
                )
                .OrderBy(q => q.Ordem);

            //retorna a lista de anexos
            return this.Map<AnexoNecessarioListViewModel[]>(anexosNecessarios);
        }

        /// <summary>
        /// The usage places of the proposal group (marked LocalDeUsoProposta).
        /// </summary>
        private static LocalDeUso[] LocaisDeUso()
        {
            return Enum.GetValues(typeof(LocalDeUso)).Cast<LocalDeUso>()
                .Where(l => l.Attribute<LocalDeUsoGrupoBase>() is LocalDeUsoProposta)
                .ToArray();
        }

        /// <summary>
        /// Lista os <see cref="AnexoNecessario"/> que possuem anexos na proposta.
        /// </summary>
        /// <returns>Uma lista de <see cref="AnexoNecessarioViewModel"/>.</returns>
        [HttpGet]
        [Route("~/api/AnexosNecessarios/ListarParaPendenciaDeAnexo/{id?}")]
        public IHttpActionResult ListarParaPendenciaDeAnexo(int id)
        {
            //busca a proposta
            var proposta = this._context.Propostas
                .Include(q => q.PropostaAnexos.Select(pa => pa.Anexo))
                .Include(q => q.AnaliseSureg.AnalisesSuregAnexo.Select(asa => asa.Anexo))
                .Include(q => q.AnaliseTecnica.AnalisesTecnicaAnexo.Select(ata => ata.Anexo))
                .Include(q => q.Revendas.Select(r => r.RevendasAnexo.Select(ra => ra.Anexo)))
                .AsNoTracking()
                .First(q => q.Id == id);

            //busca anexos necessários disponíveis
            var anexosNecessarios = this._context.AnexosNecessarios
                .Include(q => q.AnexoNecessarioTiposDeGarantia)
                .Include(q => q.AnexoNecessarioTiposDeEmprestimo)
                .Include(q => q.AnexosNecessarios)
                .AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido)
                .OrderBy(q => q.Ordem)
                .Map()
                .To<AnexoNecessarioViewModel[]>();

            //obtém os anexos existentes na proposta
            var anexos = proposta.Anexos();

            //percorre os anexos necessários
            foreach (var viewModel in anexosNecessarios)
            {
                //obtém os anexos associados ao anexo necessário
                viewModel.Anexos = anexos.Where(q => q.IdAnexoNecessario == viewModel.Id).Map().To<AnexoViewModel[]>();
            }

            //retorna apenas os itens que possui anexos
            return this.Map<AnexoNecessarioViewModel[]>(anexosNecessarios.Where(q => q.Anexos.Any()));
        }

        /// <summary>
        /// Cria o predicado para filtrar pelos anexos necessários que pertencem a algum dos filtros.
        /// </summary>
        /// <param name="id">Identificador dos filtros</param>
        /// <returns>Uma expressão com o predicado</returns>
        private static System.Linq.Expressions.Expression<Func<Anexo, bool>> PredicateDeAnexos(int id)
        {
            // The same id is compared against the keys of many different owners, such as a
            // proposal, kit, analysis, released resource, BNDES pre-formalization or Proagro
            // insurance. An attachment matches if it belongs to any of them under that number, and
            // only when its required attachment type is active and not deleted.
            return q => q.AnexoNecessario.Ativo && !q.AnexoNecessario.Excluido && (
                    q.AnalisesCelulaDigitacaoAnexo.Any(a => a.IdAnaliseCelulaDigitacao == id) ||
                    q.AnalisesSuregAnexo.Any(a => a.IdAnaliseSureg == id) ||
                    q.AnalisesTecnicaAnexo.Any(a => a.IdAnaliseTecnica == id) ||
                    q.PropostasAnexo.Any(a => a.IdProposta == id) ||
                    q.KitsAnexo.Any(a => a.IdKit == id) ||
                    q.PareceresDoAnexoDoRecursoLiberado.Any(a => a.IdRecursoLiberado == id) ||
                    q.PareceresDoAnexoDoDossie.Any(a => a.IdProposta == id) ||
                    q.DocumentosDaFormalizacaoAnexo.Any(a => a.IdPreFormalisticaBndes == id) ||
                    q.AnexosDoSeguroProagro.Any(a => a.IdSeguroProagro == id)
                );
        }

        /// <summary>
        /// This is an iterator, so nothing runs until the result is enumerated. Each new
        /// enumeration calls the lister again and reads the configuration again.
        /// </summary>
        IEnumerable<AnexoNecessarioViewModel> CarregarAnexos(Proposta proposta, IEnumerable<AnexoNecessario> anexosNecessarios)
        {
            // The required attachment types are ordered before they reach the lister. The yielded
            // view models follow the order in which the lister returns the pairs.
            var anexos = this._listadorDeAnexos.Listar(proposta, anexosNecessarios.Ordenados());
            // The pilot unit ids come from configuration as one comma-separated string. Empty
            // pieces are dropped, so "12,34," yields [12, 34] and an empty setting yields an empty
            // list. Any non-numeric piece makes int.Parse throw, which aborts the whole listing.
            var unidadeFacil = _configuracoes.IdUnidadesPilotoParaChecklistFacil.Trim().Split(',').Where(q => q.Length > 0).Select(int.Parse).ToList();
            // The custom fields go out only when at least one of the user's units is in the pilot
            // list. The check is done once here, so the same answer applies to every item that is
            // yielded.
            var enviarCampos = Usuario.IdsDasUnidades.Any(unidadeFacil.Contains);

            // Each pair holds a required attachment type and the attachments listed for it in this
            // proposal.
            foreach (var (anexoNecessario, anexosParaObterVencimento) in anexos)
            {
                // Only these properties are copied. Tipo and FluxoAntigo, which Get does return,
                // are not set here.
                var viewModel = new AnexoNecessarioViewModel
                {
                    Id = anexoNecessario.Id,
                    IdAnexoNecessario = anexoNecessario.IdAnexoNecessario,
                    IdAnexoNecessarioSubstituto = anexoNecessario.IdAnexoNecessarioSubstituto,
                    Descricao = anexoNecessario.Descricao,
                    DescricaoParaContratacao = anexoNecessario.DescricaoParaContratacao,
                    DicaAoAnexar = anexoNecessario.DicaAoAnexar,
                    DicaParaOAnalista = anexoNecessario.DicaParaOAnalista,
                    PalavrasChaves = anexoNecessario.PalavrasChaves,
                    LocalUso = anexoNecessario.LocalUso,
                    Multiplo = anexoNecessario.Multiplo,
                    SolicitarVencimentoAoCadastrar = anexoNecessario.SolicitarVencimentoAoCadastrar,
                    SolicitarQuandoEmpregador = anexoNecessario.SolicitarQuandoEmpregador,
                    SolicitarJustificativaBacenVencido = anexoNecessario.SolicitarJustificativaBacenVencido,
                    Obrigatorio = anexoNecessario.Obrigatorio,
                    Ativo = anexoNecessario.Ativo,
                    Excluido = anexoNecessario.Excluido,
                    Ordem = anexoNecessario.Ordem,
                    AnosVencimento = anexoNecessario.AnosVencimento,
                    ObrigatorioPdf = anexoNecessario.ObrigatorioPdf,
                    AdicionarCodigoPropostaQuandoPdf = anexoNecessario.AdicionarCodigoPropostaQuandoPdf,
                    EnviarDuranteIntegracao = anexoNecessario.EnviarDuranteIntegracao,
                    DeveSerAnexadoAoKit = anexoNecessario.DeveSerAnexadoAoKit,
                    DeveSerAnexadoAoKitAssinaturaEletronica = anexoNecessario.DeveSerAnexadoAoKitAssinaturaEletronica,
                    DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro = anexoNecessario.DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro,
                    VisivelNaCelulaDeDigitacao = anexoNecessario.VisivelNaCelulaDeDigitacao,
                    SolicitarEmissaoAoCadastrar = anexoNecessario.SolicitarEmissaoAoCadastrar,
                    SolicitarValorDaComprovacao = anexoNecessario.SolicitarValorDaComprovacao,
                    DicaEmAlertaParaDossie = anexoNecessario.DicaEmAlertaParaDossie,
                    ApresentarIndividualmenteNoKit = anexoNecessario.ApresentarIndividualmenteNoKit,
                    Finame = anexoNecessario.Finame,
                    DeveCopiarAoDuplicar = anexoNecessario.DeveCopiarAoDuplicar,
                };

                // For units outside the pilot list, Campos is never assigned and keeps whatever
                // the view model gives it by default.
                if (enviarCampos)
                {
                    // Inactive fields are left out. Selecionado always starts as false, so the
                    // client decides what is selected.
                    viewModel.Campos = anexoNecessario.Campos.Where(q => q.Ativo).Select(q => new CamposViewModel()
                    {
                        Id = q.Id,
                        Nome = q.Nome,
                        Selecionado = false,
                        TipoDeCampo = q.TipoDeCampo
                    }).ToList();
                }

                // ToArray builds the attachments right away for each item, so they are not
                // enumerated lazily later.
                viewModel.Anexos = anexosParaObterVencimento.Select(q =>
                {
                    // IdAnexoNecessario is taken from the required attachment type in the pair,
                    // not from the attachment itself.
                    var viewModelAnexo = new AnexoViewModel
                    {
                        Id = q.Id,
                        IdAnexoNecessario = anexoNecessario.Id,
                        IdAssociado = q.IdAssociado,
                        IdTecnicoAgronomo = q.IdTecnicoAgronomo,
                        IdColaboradorCorroborouVencimento = q.IdColaboradorCorroborouVencimento,
                        IdAnexo = q.IdAnexo,
                        IdAnaliseTecnicaMatricula = q.IdAnaliseTecnicaMatricula,
                        NomeArquivo = q.NomeArquivo,
                        ContentType = q.ContentType,
                        DataCriacao = q.DataCriacao,
                        DataEmissao = q.DataEmissao,
                        DataVencimento = q.DataVencimento,
                        JustificativaBacenVencido = q.JustificativaBacenVencido,
                        Justificativa = q.Justificativa,
                        RespostasDoCriador = q.RespostasDoCriador.Select(r => new RespostaDoCriadorViewModel
                        {
                            Id = r.Id,
                            IdCampo = r.IdCampo,
                            IdAnexo = r.IdAnexo,
                            Descricao = r.Descricao
                        }).ToList(),
                    };

                    // Only the first Sureg analysis of the attachment is used. When there is none,
                    // status and reason stay unset and the attachment's own justification is kept.
                    var analise = q.AnalisesSuregAnexo.FirstOrDefault();
                    if (analise != null)
                    {
                        // This keeps the id of the analysis record, which is different from the
                        // attachment id.
                        viewModelAnexo.IdAnaliseQueSuregEfetuou = analise.Id;
                        viewModelAnexo.Status = analise.Status;
                        viewModelAnexo.Motivo = analise.Motivo;
                        // This replaces the justification copied from the attachment above, so the
                        // analysis text wins whenever an analysis exists.
                        viewModelAnexo.Justificativa = analise.Justificativa;
                    }

                    // Every listed attachment gets a view model, whether or not it has an
                    // analysis.
                    return viewModelAnexo;
                }).ToArray();

                // The item is handed to the caller as soon as it is built, one at a time.
                yield return viewModel;
            }
        }
        #endregion
    }
}

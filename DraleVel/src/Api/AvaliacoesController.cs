using System.Linq;
using System.Web.Http;

using ParceiroRural.Context;
using ParceiroRural.Domain;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.ViewModels;

using System.Data.Entity;

namespace DraleVel.Api
{
    /// <summary>
    /// The optional id segment lets the action routes below bind without an id; the absolute routes
    /// starting with "~" ignore this prefix.
    /// </summary>
    [RoutePrefix("api/Avaliacoes/{id?}")]
    public sealed class AvaliacoesController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        private const int QuantidadeMinimaDeCaracteresParaJustificativa = 20;

        public AvaliacoesController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpPost, Route()]
        public IHttpActionResult Save([FromBody] AvaliacaoRequest request)
        {
            // Scores of 3 or less need at least 20 non-space characters of justification; a null
            // opinion counts as empty, so a score of 2 with "ok" is rejected before any database
            // access.
            if (request.Pontuacao <= 3 && (request.Parecer ?? string.Empty).Trim().Length < QuantidadeMinimaDeCaracteresParaJustificativa)
            {
                return Error("É necessário justificar essa avaliação");
            }

            var idUsuario = Usuario.Id;

            // Filtering by the current user means another user's review id yields the same "no
            // longer exists" error as a deleted one.
            var avaliacao = _context.Avaliacoes.FirstOrDefault(q => q.Id == request.Id && q.IdUsuario == idUsuario);

            if (avaliacao == null)
            {
                return Error("Essa avaliação não existe mais");
            }

            avaliacao.Data = System.DateTime.Now;

            avaliacao.Pontuacao = request.Pontuacao;

            avaliacao.Parecer = request.Parecer;

            _context.SaveChanges();

            return Success("Avaliação salva com sucesso");
        }

        [HttpGet, Route("~/api/Avaliacoes/ListarPendentesPorUsuario")]
        public IHttpActionResult ListarPendentesPorUsuario()
        {
            var idUsuario = Usuario.Id;

            // While a user is impersonating another identity, the pending list is always empty.
            if (Usuario.IdUsuarioQueTomouAIdentidade != null)
            {
                return Success(System.Linq.Enumerable.Empty<object>());
            }

            var baseQuery = _context.Avaliacoes
                .Include(q => q.Proposta.Associado)
                .Include(q => q.Proposta.AnaliseTecnica)
                .Include(q => q.Proposta.AnaliseSureg);

            // Mirrors the rule in Save: a review is pending until scored, or while a low score
            // lacks a long enough opinion. ToList runs before Select because VersaoFormatada
            // cannot be translated to SQL.
            var lista = baseQuery
                .Where(q => q.IdUsuario == idUsuario && (q.Pontuacao == null || (q.Pontuacao <= 3 && q.Parecer.Trim().Length < QuantidadeMinimaDeCaracteresParaJustificativa)))
                .ToList()
                .Select(q => new
                {
                    q.Id,
                    VersaoProposta = q.Proposta.VersaoFormatada(),
                    NumeroContaCorrente = q.Proposta.Associado.ContaCorrente,
                    q.Proposta.Associado.Nome,
                    q.Pontuacao,
                    q.Parecer
                });

            return Success(lista);
        }
    }
}

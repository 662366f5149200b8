/*
 * Returns, for a user, the proposals that fall under the attachment-pending filter matching their
 * role. Both the user and the proposals are read without tracking.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.PendenciasDeAnexo;

internal sealed class ListadorDePendenciaDeAnexosVencidos : IListadorDePendenciaDeAnexosVencidos
{
  private readonly IParceiroRuralContext _context;

  public ListadorDePendenciaDeAnexosVencidos(IParceiroRuralContext context)
    => _context = context;

  public IQueryable<Proposta> Listar(int idUsuario)
  {
    var usuario = _context.Usuarios.AsNoTracking().First(q => q.Id == idUsuario);

    var propostas = _context.Propostas.AsNoTracking();

    // The analyst check runs first, so a user who passes both role checks gets the analysis
    // filter.
    if (UsuarioHelper.EhAnalistaSureg(usuario))
      return propostas.Where(new FiltroPropostaAguardandoAjustesDaAnaliseComPrazoFinalizado().Predicate());

    if (UsuarioHelper.EhResponsavelPelaFormalizacao(usuario))
      return propostas.Where(new FiltroPropostaAguardandoAjustesDaContratacaoComPrazoFinalizado().Predicate());

    // Other users get an empty in-memory queryable rather than a database query.
    return new List<Proposta>().AsQueryable();
  }
}

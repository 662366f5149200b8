/*
 * Saves a PerguntaFrequente and syncs its access rows, one per TipoUsuario, in one transaction.
 * Iniciar takes the accesses off the question and clears them, so the question is saved alone. The
 * access set is then compared with the stored rows.
 */
#nullable enable

using ParceiroRural.Domain.Context;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Migrations;
using System.Transactions;

namespace ParceiroRural.Domain.PerguntasFrequentes
{
  internal sealed class SalvadorDePerguntaFrequente : ISalvadorDePerguntaFrequente
  {
    private readonly IParceiroRuralContext _context;

    private List<AcessoAPerguntaFrequente>? _acessoAPerguntasFrequentes;
    private PerguntaFrequente? _perguntaFrequente;

    public SalvadorDePerguntaFrequente(IParceiroRuralContext context)
      => _context = context;

    public void Salvar(PerguntaFrequente perguntaFrequente)
    {
      Iniciar(perguntaFrequente);

      using var scope = new TransactionScope();

      SalvarPerguntaFrequente();
      SalvarAcessosAPerguntasFrequentes();

      scope.Complete();
    }

    private void Iniciar(PerguntaFrequente perguntaFrequente)
    {
      _perguntaFrequente = perguntaFrequente;
      _acessoAPerguntasFrequentes = perguntaFrequente.Acessos.ToList();
      _perguntaFrequente.Acessos.Clear();
    }

    private void SalvarPerguntaFrequente()
    {
      _context.PerguntasFrequentes.AddOrUpdate(_perguntaFrequente!);
      _context.SaveChanges();
    }

    private void SalvarAcessosAPerguntasFrequentes()
    {
      // After SaveChanges, a newly inserted question has its generated Id, which this query relies
      // on.
      var acessosQuery = _context.AcessoAPerguntasFrequentes.Where(q => q.IdPerguntaFrequente == _perguntaFrequente.Id);

      var acessosDoBanco = acessosQuery.Select(q => q.TipoUsuario).ToList();

      var acessosPreenchidos = _acessoAPerguntasFrequentes!.Select(q => q.TipoUsuario).ToList();

      // Except returns distinct values. For example, stored {A, B} against filled {B, C, C}
      // removes A and adds C once.
      var idsARemover = acessosDoBanco.Except(acessosPreenchidos).ToList();
      var idsAAdicionar = acessosPreenchidos.Except(acessosDoBanco).ToList();

      _context.AcessoAPerguntasFrequentes.RemoveRange(acessosQuery.Where(q => idsARemover.Contains(q.TipoUsuario)));
      _context.AcessoAPerguntasFrequentes.AddRange(idsAAdicionar.Select(tipoUsuario => new AcessoAPerguntaFrequente
      {
        TipoUsuario = tipoUsuario,
        IdPerguntaFrequente = _perguntaFrequente.Id
      }));

      _context.SaveChanges();
    }
  }
}

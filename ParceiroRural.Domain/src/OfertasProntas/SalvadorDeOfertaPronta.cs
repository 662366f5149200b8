/*
 * Saves edits to a stored OfertaPronta in one transaction. Salvar keeps its arguments in fields,
 * then runs three steps in order. Iniciar loads the stored offer and indexes its attachments by
 * Id. AtualizarValorDaColheita copies only ValorDaColheita onto it. SalvarAnexos upserts the given
 * attachments and uploads their files. The private steps read the fields Salvar sets, so they
 * depend on that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
#nullable enable
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using System.Data.Entity.Migrations;
using System.Transactions;

namespace ParceiroRural.Domain.OfertasProntas;

internal sealed class SalvadorDeOfertaPronta : ISalvadorDeOfertaPronta
{
  private readonly IParceiroRuralContext _context;
  /// <summary>
  /// Read once in the constructor, so every new attachment saved through this instance gets the
  /// same DataCriacao.
  /// </summary>
  private readonly DateTime _hoje;

  private OfertaPronta _ofertaPronta = null!;
  private OfertaPronta _ofertaProntaDoBanco = null!;
  private List<AnexoDaOfertaPronta> _anexos = null!;
  private Dictionary<int, AnexoDaOfertaPronta> _anexosDoBanco = null!;

  public SalvadorDeOfertaPronta(IParceiroRuralContext context)
  {
    _context = context;
    _hoje = DateTime.Now;
  }

  public async Task Salvar(OfertaPronta ofertaPronta, AnexoDaOfertaPronta[] anexos)
  {
    _ofertaPronta = ofertaPronta;
    _anexos = anexos.ToList();

    // Async flow lets the ambient transaction cross the awaits. If any step or the upload throws,
    // Complete is skipped and the scope rolls back.
    using var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled);
    Iniciar();
    AtualizarValorDaColheita();
    await SalvarAnexos();
    scope.Complete();
  }

  private void Iniciar()
  {
    // First throws when no offer has this Id, aborting the whole save.
    _ofertaProntaDoBanco = _context.OfertasProntas
      .First(q => q.Id == _ofertaPronta.Id);

    _anexosDoBanco = _ofertaProntaDoBanco.Anexos.ToDictionary(q => q.Id, q => q);
  }

  private void AtualizarValorDaColheita()
  {
    _ofertaProntaDoBanco.ValorDaColheita = _ofertaPronta.ValorDaColheita;
    _context.SaveChanges();
  }

  private async Task SalvarAnexos()
  {
    foreach (var anexo in _anexos)
    {
      // Id 0 marks a new attachment. A known Id on this offer reuses the stored bytes when the
      // caller sent none. An Id not found on this offer gets neither treatment.
      if (anexo.Id == 0)
        anexo.DataCriacao = _hoje;
      else if (_anexosDoBanco.ContainsKey(anexo.Id))
      {
        var anexoDoBanco = _anexosDoBanco[anexo.Id];
        await anexoDoBanco.CarregarAsync();
        anexo.Binario ??= anexoDoBanco.Binario;
      }

      // Forces every attachment onto this offer, whatever id it carried; the upload's folder reads
      // the offer, which AddOrUpdate does not set on an existing attachment.
      anexo.IdOfertaPronta = _ofertaPronta.Id;
      anexo.OfertaPronta = _ofertaProntaDoBanco;

      _context.AnexosDaOfertaPronta.AddOrUpdate(anexo);
    }

    _context.SaveChanges();
    await _anexos.UploadAsync();
  }
}

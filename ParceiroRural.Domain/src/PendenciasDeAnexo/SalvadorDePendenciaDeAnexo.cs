/*
 * Syncs a proposal's attachment-pending flags with a batch of markings. Each marking is matched by
 * IdAnexo to a stored flag or becomes a new one. An IdTipoPendencia of 0 closes the flag; any
 * other value sets it open. One SaveChanges call writes the whole batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
#nullable enable
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.PendenciasDeAnexo.Enums;
using System.Data.Entity.Migrations;

namespace ParceiroRural.Domain.PendenciasDeAnexo;

internal sealed class SalvadorDePendenciaDeAnexo : ISalvadorDePendenciaDeAnexo
{
  private readonly IParceiroRuralContext _context;

  public SalvadorDePendenciaDeAnexo(IParceiroRuralContext context)
    => _context = context;

  public void Salvar(IEnumerable<PendenciaAnexo> pendencias,
    int idProposta,
    int idUsuario)
  {
    var idsAnexos = pendencias.Select(q => q.IdAnexo);

    var pendenciasNoBanco = _context.PendenciasDoAnexo
      .Where(q => q.IdProposta == idProposta && idsAnexos.Contains(q.IdAnexo));

    foreach (var marcacao in pendencias)
    {
      // Each FirstOrDefault runs the filtered query again. When no stored row exists, the marking
      // itself becomes the entity to insert.
      var pendencia = pendenciasNoBanco.FirstOrDefault(q => q.IdAnexo == marcacao.IdAnexo) ?? marcacao;
      var adicionar = pendencia.Id == 0;

      if (marcacao.Prazo == 0)
        marcacao.Prazo = null;

      // Type 0 means unflag. For example, anexo 5 stored as SemAnexo becomes Finalizado and gets
      // today's DataFinalizado. A new or already finished flag is skipped.
      if (marcacao.IdTipoPendencia == 0)
      {
        if (adicionar || pendencia.Status == StatusAnexoPendencia.Finalizado)
          continue;

        pendencia.Status = StatusAnexoPendencia.Finalizado;
        pendencia.DataFinalizado = DateTime.Now;
      }
      else
      {
        if (pendencia.Id == 0)
          pendencia.DataMarcadoComoPendencia = DateTime.Now;

        pendencia.IdColaboradorMarcouComoPendencia = idUsuario;
        pendencia.Motivo = marcacao.Motivo;
        pendencia.IdTipoPendencia = marcacao.IdTipoPendencia;
        pendencia.Status = StatusAnexoPendencia.SemAnexo;
        pendencia.DataFinalizado = null;
        pendencia.Prazo = marcacao.Prazo;
      }

      // Only new rows are added here. Rows loaded from the context are changed in place.
      if (adicionar)
        _context.PendenciasDoAnexo.AddOrUpdate(pendencia);
    }

    _context.SaveChanges();
  }
}

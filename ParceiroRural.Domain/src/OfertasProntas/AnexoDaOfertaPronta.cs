/*
 * Entity for a file attached to an OfertaPronta and linked to an AnexoNecessario. It holds the
 * content type, file name, creation, issue and due dates, and optional bytes. It also implements
 * IArquivoDeReferencia.
 */
using System;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.GerenciamentoDeArquivo;

namespace ParceiroRural.Domain.OfertasProntas;

public class AnexoDaOfertaPronta : IArquivoDeReferencia
{
  public int Id { get; set; }
  public int IdOfertaPronta { get; set; }
  public int IdAnexoNecessario { get; set; }
  public string ContentType { get; set; } = null!;
  public string NomeArquivo { get; set; } = null!;
  public DateTime DataCriacao { get; set; }
  public DateTime? DataEmissao { get; set; }
  public DateTime? DataVencimento { get; set; }
  public byte[]? Binario { get; set; }

  public virtual OfertaPronta OfertaPronta { get; set; } = null!;
  public virtual AnexoNecessario AnexoNecessario { get; set; } = null!;

  string IArquivoDeReferencia.Nome => NomeArquivo;
  /// <summary>
  /// The folder comes from the loaded navigation, not IdOfertaPronta. For example, offer 12 gives
  /// AnexoDaOfertaPronta/12, so OfertaPronta must be set before Pasta is read.
  /// </summary>
  string IArquivoDeReferencia.Pasta => $"AnexoDaOfertaPronta/{OfertaPronta.Id}";
  public string Prefixo => "AnexoDaOfertaPronta_";
}

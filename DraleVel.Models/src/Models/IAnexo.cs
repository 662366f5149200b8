/*
 * Read-only view of an attachment that links a stored file to an optional required-attachment
 * slot, with optional issue and expiry dates and a PDF check.
 */
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using System;

namespace DraleVel.Models
{
    public interface IAnexo
    {
        int Id { get; }
        int? IdAnexoNecessario { get; }
        IAnexoNecessario AnexoNecessario { get; }
        DateTime? DataEmissao { get; }
        DateTime? DataVencimento { get; }
        string DescricaoCompleta { get; }
        IArquivoDeReferencia Arquivo { get; }
        bool EPdf();
    }
}

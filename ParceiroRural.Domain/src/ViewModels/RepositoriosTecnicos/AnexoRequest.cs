using System;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Arquivos;

using System.Net.Mime;

namespace ParceiroRural.Domain.ViewModels.RepositoriosTecnicos;

public sealed record AnexoRequest
{
    public int IdAssociado { get; set; }

    /// <summary>
    /// Caso sejá um anexo necessario, preenche ele, caso um anexo por demanda/generico deixa esse nulo e preenche o <see cref="IdCategoriaDoAnexo"/>.
    /// </summary>
    public int? IdAnexoNecessario { get; set; }

    /// <summary>
    /// Caso sejá um anexo generico por <see cref="AnexosNecessarios.AnexoNecessario"/>, preenche esse campo, caso contrario deixa nulo e preenche <see cref="IdAnexoNecessario"/>.
    /// </summary>
    public int? IdCategoriaDoAnexo { get; set; }
    public string? NomeArquivo { get; set; }
    public string? Base64 { get; set; }
    public string? ContentType { get; set; }
    public DateTime? DataDeEmissao { get; set; }
    public DateTime? DataDeVencimento { get; set; }

    public static Anexo Converter(AnexoRequest request)
    {
        // Trimming first means a blank or whitespace-only name also gets a generated Guid name,
        // which has 36 characters with hyphens.
        var nomeArquivo = request.NomeArquivo?.Trim() ?? string.Empty;
        if(nomeArquivo.Length == 0)
            nomeArquivo = Guid.NewGuid().ToString();

        // Only an exact "application/pdf" content type adds the extension. The suffix check is
        // case-sensitive, so "laudo.PDF" becomes "laudo.PDF.pdf".
        if(request.ContentType == MediaTypeNames.Application.Pdf)
            if (!nomeArquivo.EndsWith(".pdf"))
               nomeArquivo += ".pdf";

        // Base64 must be non-null and valid Base64, or Convert.FromBase64String throws and no
        // Anexo is returned.
        var item = new Anexo()
        {
            IdAssociado = request.IdAssociado,
            IdAnexoNecessario = request.IdAnexoNecessario,
            IdCategoriaDoAnexo = request.IdCategoriaDoAnexo,
            NomeArquivo = nomeArquivo,
            ContentType = request.ContentType,
            DataEmissao = request.DataDeEmissao,
            DataVencimento = request.DataDeVencimento,
            Arquivo = new Arquivo()
            {
                Binario = Convert.FromBase64String(request.Base64)
            },
        };

        return item;
    }
}

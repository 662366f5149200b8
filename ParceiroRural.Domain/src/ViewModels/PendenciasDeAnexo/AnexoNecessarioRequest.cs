/*
 * Request that sends one file for a proposal's pending item type, as Base64 content plus file
 * name, extension and content type.
 */
using System;
using ParceiroRural.Domain.AnexosNecessarios.Enums;

namespace ParceiroRural.Domain.ViewModels.PendenciasDeAnexo;

public class AnexoNecessarioRequest
{
    public int Id { get; set; }
    /// <summary>
    /// Nullable, so a request may leave the attachment Id unset.
    /// </summary>
    public int? IdAnexo { get; set; }
    public int IdProposta { get; set; }
    public int IdTipoPendencia { get; set; }
    public string Base64 { get; set; }
    public string NomeDoArquivo { get; set; }
    public string Extension { get; set; }
    public string ContentType { get; set; }
}

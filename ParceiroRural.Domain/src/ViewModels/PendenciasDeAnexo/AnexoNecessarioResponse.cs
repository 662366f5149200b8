/*
 * Describes a required attachment with its description, file name, location of use and PDF flag.
 * Files already linked to it are listed as nested AnexoResponse items.
 */
using ParceiroRural.Domain.AnexosNecessarios.Enums;

namespace ParceiroRural.Domain.ViewModels.PendenciasDeAnexo;

public sealed class AnexoNecessarioResponse
{
    public int Id { get; set; }
    public LocalDeUso LocalUso { get; set; }
    public string Descricao { get; set; }
    public string NomeDoArquivo { get; set; }
    public AnexoResponse[] Anexos { get; set; }
    /// <summary>
    /// Separate from LocalUso above even though both use the same enum, so each must be set on its
    /// own.
    /// </summary>
    public LocalDeUso LocalDeUso { get; set; }
    public bool ObrigatorioPdf { get; set; }

    public sealed class AnexoResponse
    {
        public int Id { get; set; }
        public int? IdAnexoNecessario { get; set; }
        public string NomeArquivo { get; set; }
    }
}

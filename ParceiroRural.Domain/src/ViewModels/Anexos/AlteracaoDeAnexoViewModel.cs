/*
 * Holds one settable file-name string, with no logic or validation of its own.
 */
namespace ParceiroRural.Domain.ViewModels.Anexos;

public class AlteracaoDeAnexoViewModel
{
    public string NomeArquivo { get; set; }
}

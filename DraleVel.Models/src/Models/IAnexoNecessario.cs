/*
 * A required-attachment slot. It holds flags for mandatory, PDF-only, multiple files, asking for
 * issue or expiry dates, inclusion in the Proagro composite PDF and active state, plus an int
 * LocalUso.
 */
namespace DraleVel.Models
{
    public interface IAnexoNecessario
    {
        int Id { get; }
        string Descricao { get; }
        bool ObrigatorioPdf { get; }
        bool Obrigatorio { get; }
        bool Multiplo { get; }
        string DicaAoAnexar { get; }
        int LocalUso { get; }
        bool SolicitarEmissaoAoCadastrar {get; }
        bool SolicitarVencimentoAoCadastrar { get; }
        bool DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro { get; }
        bool Ativo { get; }
    }
}

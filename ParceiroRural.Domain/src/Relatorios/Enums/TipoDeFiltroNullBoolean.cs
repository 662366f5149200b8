using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Relatorios.Enums
{
    /// <summary>
    /// Sim and Nao are stored as 1 and 2, not as boolean values.
    /// </summary>
    public enum TipoDeFiltroNullBoolean
    {
        Todos = 0,
        
        Sim = 1,

        [Display(Name = "Não")]
        Nao = 2
    }
}

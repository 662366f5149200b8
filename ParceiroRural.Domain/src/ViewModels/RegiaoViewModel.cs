/*
 * Holds an Id and Nome pair; Nome starts as null until assigned.
 */
using Helper;

namespace ParceiroRural.Domain.ViewModels
{
    [FastReflectionDefault]
    public sealed class RegiaoViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; } = null!;
    }
}

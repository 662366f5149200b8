/*
 * A plain holder for one IdPrePropostaDoLojista; unlike its neighbours, it does not extend
 * QueryFilter.
 */
namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class FiltroDeAnexoNecessarioParaLojista
    {
        public int IdPrePropostaDoLojista { get; set; }
    }
}

/*
 * Extends the pagination library's QueryFilter with two integer ids, IdAssociado and
 * IdAnexoNecessario, for narrowing a paged query.
 */
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.NovasPropostas;

public sealed class AnexoDoRepositorioQueryFilter : QueryFilter
{
    public int IdAssociado { get; set; }
    public int IdAnexoNecessario { get; set; }
}

/*
 * Query filter for technical repositories that extends the pagination QueryFilter base. It adds an
 * optional required-attachment Id plus creation and due-date ranges, and each of these criteria is
 * nullable so it can be left unset.
 */
using System;
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.RepositoriosTecnicos;

public sealed class RepositorioTecnicoQueryFilter : QueryFilter
{
    public int? IdAnexoNecessario { get; set; }
    public DateTime? DataInicialDeCriacao { get; set; }
    public DateTime? DataFinalDeCriacao { get; set; }
    public DateTime? DataInicialDeVencimento { get; set; }
    public DateTime? DataFinalDeVencimento { get; set; }
}

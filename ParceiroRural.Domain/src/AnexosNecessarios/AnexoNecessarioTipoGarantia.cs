/*
 * Defines the join row linking a required attachment to a guarantee type by their two ids, with
 * navigation properties to both ends.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.AnexosNecessarios;

public class AnexoNecessarioTipoGarantia
{
    public int Id { get; set; }
    public int IdTipoGarantia { get; set; }
    public int IdAnexoNecessario { get; set; }

    public virtual TipoDeGarantia TipoDeGarantia { get; set; }
    public virtual AnexoNecessario AnexoNecessario { get; set; }
}

/*
 * Defines the join row linking a required attachment to a loan type by their two ids, with
 * navigation properties to both ends.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.TiposDeEmprestimos;

namespace ParceiroRural.Domain.AnexosNecessarios;

public class AnexoNecessarioTipoEmprestimo
{
    public int Id { get; set; }
    public int IdTipoEmprestimo { get; set; }
    public int IdAnexoNecessario { get; set; }

    public virtual TipoDeEmprestimo TipoDeEmprestimo { get; set; }
    public virtual AnexoNecessario AnexoNecessario { get; set; }
}

/*
 * Contract that lists proposals with overdue adjustment pendencies, through one overload taking a
 * user id and one taking no arguments.
 */
using System.Linq;

namespace ParceiroRural.Domain.Propostas;

public interface IListadorDePendenciasDeAjustesVencidos
{
    IQueryable<Proposta> Listar(int idUsuario);
    IQueryable<Proposta> Listar();
}

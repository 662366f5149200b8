/*
 * Contract that returns an IQueryable of proposals with overdue attachment pendencies for a user;
 * callers can keep composing it before it runs.
 */
using System.Linq;

namespace ParceiroRural.Domain.PendenciasDeAnexo;

public interface IListadorDePendenciaDeAnexosVencidos
{
	IQueryable<Propostas.Proposta> Listar(int idUsuario);
}

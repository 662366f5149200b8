/*
 * Finds the first proposal with the given id in a queryable, or null when none matches.
 */
using System.Linq;
using DraleVel.Models;

namespace DraleVel.Domain.Propostas
{
    public static class PropostasHelper
    {
        public static IProposta ComOId(this IQueryable<IProposta> propostas, int id)
        {
            return propostas.FirstOrDefault(p => p.Id == id);
        }
    }
}

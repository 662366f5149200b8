using System.Linq;
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.Helpers
{
    public static class AssociadoHelper
    {
        /// <summary>
        /// The associate with this checking account, or null.
        /// </summary>
        public static Associado BuscarPorContaCorrente(this IQueryable<Associado> associados, string contaCorrente)
            => associados.FirstOrDefault(q => q.ContaCorrente == contaCorrente);
    }
}

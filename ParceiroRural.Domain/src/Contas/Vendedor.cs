/*
 * Reseller salesperson entity keyed by IdUsuario, with IdEmpresaDeRevenda a non-nullable int, so
 * each Vendedor carries a company id.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.EmpresasDeRevenda;
using ParceiroRural.Domain.Revendas;

namespace ParceiroRural.Domain.Contas
{
    public class Vendedor
    {
        public int IdUsuario { get; set; }
        public int IdEmpresaDeRevenda { get; set; }
        public bool Administrador { get; set; }
        public bool Excluido { get; set; }

        public virtual Usuario Usuario { get; set; }
        public virtual EmpresaDeRevenda EmpresaDeRevenda { get; set; }
        public virtual ICollection<Revenda> Revendas { get; set; } = new HashSet<Revenda>();
    }
}

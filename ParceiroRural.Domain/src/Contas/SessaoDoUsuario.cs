/*
 * Login session record tying a Guid token and login time to a Usuario.
 */
using System;

namespace ParceiroRural.Domain.Contas
{
    public class SessaoDoUsuario
    {        
        public int IdUsuario { get; set; }
        public Guid Token { get; set; }
        public DateTime DataDoLogin { get; set; }

        public virtual Usuario Usuario { get; set; }
    }
}

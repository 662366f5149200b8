/*
 * Entity for an agronomist technician keyed by IdUsuario, optionally tied to an EmpresaDePericia
 * and to a manager that is itself a TecnicoAgronomo.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.EmpresasDePericia;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Proagros;

namespace ParceiroRural.Domain.Contas
{
    public class TecnicoAgronomo
    {
        public int IdUsuario { get; set; }
        /// <summary>
        /// Nullable, so a technician may have no manager. When set, it identifies another
        /// TecnicoAgronomo, exposed as TecnicoAgronomoGerente.
        /// </summary>
        public int? IdGerente { get; set; }
        public int? IdEmpresaDePericia { get; set; }
        public bool Excluido { get; set; }
        public bool Gerente { get; set; }
        public string ContaCorrenteParaAstec { get; set; }

        public virtual Usuario Usuario { get; set; }
        public virtual TecnicoAgronomo TecnicoAgronomoGerente { get; set; }
        public virtual EmpresaDePericia EmpresaDePericia { get; set; }
        public virtual ICollection<Proposta> Propostas { get; set; } = new HashSet<Proposta>();
        public virtual ICollection<TecnicoAgronomo> TecnicosAgronomos { get; set; } = new HashSet<TecnicoAgronomo>();
        public virtual ICollection<ProagroComplementoGerenteTecnico> ComplementosGerenteTecnico { get; set; } = new HashSet<ProagroComplementoGerenteTecnico>();
    }
}

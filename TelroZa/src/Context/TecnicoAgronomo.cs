/*
 * Adds manager and inspection-company checks to the mapped technician entity. Manager checks read
 * TecnicoAgronomos, the technicians whose IdGerente equals this IdUsuario. The Deve methods throw
 * ExpectedException rather than return false. The Forcar methods work around mapped setters that
 * throw once the related reference is loaded.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using Tipos = DraleVel.Models;
using DraleVel.Domain.Excecoes;

namespace TelroZa.Context
{
    public partial class TecnicoAgronomo : Tipos.ITecnicoAgronomo
    {
        Tipos.IUsuario Tipos.ITecnicoAgronomo.Usuario
        {
            get
            {
                return this.Usuario;
            }
        }

        /// <summary>
        /// Writes the backing field directly, so no change events fire and the loaded Usuario keeps
        /// its old value.
        /// </summary>
        public void ForcarAlteracaoIdUsuario(int idUsuario)
        {
            _IdUsuario = idUsuario;
        }


        public void ForcarAlteracaoIdGerente()
        {
            // With the reference reset, the IdGerente setter accepts a new value again.
            this._TecnicoAgronomo1 = default(EntityRef<TecnicoAgronomo>);
        }
        
        public bool PodeExcluir()
        {
            return PrivatraUtil3.Linq.Generic.CanBeExcluded(this, t => new { t.Anexos, t.TecnicoAgronomos, t.Usuario });
        }

        public string Telefone {
            get { return string.Join(", ", Usuario.Telefones.Select(t => t.Numero)); }
        }

        public List<int> IdsTecnicosGerenciados()
        {
            return TecnicoAgronomos.Select(l => l.IdUsuario).ToList();
        }

        public bool EhGerenteTecnicoDe(int idTecnico)
        {
            return TecnicoAgronomos.Any(q => q.IdUsuario == idTecnico);
        }
        
        public void DeveSerGerenteTecnicoDe(int idTecnico) {
            // With no managed technicians, All is true, so this throws.
            if (TecnicoAgronomos.All(q => q.IdUsuario != idTecnico)) {
                throw new ExpectedException("Você deve ser gerente técnico!");
            }
        }

        public void DeveSerDaEmpresaDePericia(int? idEmpresaDePericia) {
            // Two nulls compare equal, so this check passes.
            if (this.IdEmpresaDePericia != idEmpresaDePericia) {
                throw new ExpectedException("Você deve ser gerente da " + (this.EmpresaDePericia != null ? this.EmpresaDePericia.Nome : string.Empty) + "!");
            }
        }
    }
}

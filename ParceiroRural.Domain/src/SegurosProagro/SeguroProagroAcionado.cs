/*
 * The acionado record attached to a claim through IdSeguroProagro. Data and IdColaborador are
 * fixed when it is first saved, while IdEmpresaDePericia is the field that later saves overwrite.
 */
using System;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.EmpresasDePericia;

namespace ParceiroRural.Domain.SegurosProagro
{
    public class SeguroProagroAcionado
    {
        public int IdSeguroProagro { get; set; }
        public int IdEmpresaDePericia { get; set; }
        public int IdColaborador { get; set; }

        public DateTime Data { get; set; }

        public virtual SeguroProagro SeguroProagro { get; set; }
        public virtual EmpresaDePericia EmpresaDePericia { get; set; }
        public virtual Colaborador Colaborador { get; set; }
    }
}

using System;
using System.Collections.Generic;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Intervenientes;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Hipotecas
{
    /// <summary>
    /// Mortgage of a registration (matrícula) given as collateral of a proposal, with its prior
    /// liens (graus) and interveners.
    /// </summary>
    public class Hipoteca
    {
        public int Id { get; set; }
        public int IdMatricula { get; set; }
        public int IdProposta { get; set; }
        public int IdUsuario { get; set; }
        public DateTime Data { get; set; }
        public decimal Total { get; set; }
        public decimal AvaliacaoDoImovel { get; set; }
        public decimal Cobertura { get; set; }
        public bool NecessitaHabitaSe { get; set; }
        public bool PossuiHabitaSe { get; set; }
        public bool Residencial { get; set; }
        public bool ResidenciaDoTomadorDeCredito { get; set; }
        public bool UtilizaMaisDeVintePorcentoDeFinsNaoResidenciais { get; set; }
        public decimal RendaAnualGeradaPeloImovel { get; set; }
        public bool DispoeDeOutrasRendas { get; set; }
        public bool TodosGrausDePrecedentesSaoEmFavorDaCooperativa { get; set; }
        public int? CodigoDoCroqui { get; set; }

        public virtual Matricula Matricula { get; set; }
        public virtual Proposta Proposta { get; set; }
        public virtual Usuario Usuario { get; set; }
        public virtual ICollection<GrauDaHipoteca> Graus { get; set; } = new HashSet<GrauDaHipoteca>();
        public virtual ICollection<Interveniente> Intervenientes { get; set; } = new HashSet<Interveniente>();
    }
}

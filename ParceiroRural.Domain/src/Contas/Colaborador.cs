/*
 * Entity for a staff member keyed by IdUsuario, extending a Usuario with an optional Cargo,
 * credit-analysis login data and flags for administrator and reseller contact. Its virtual
 * navigation properties let Entity Framework proxies load the related records on demand. Most
 * collections start as empty HashSets, so items can be added to a new instance before it is saved.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Contas
{
    public class Colaborador
    {
        public int IdUsuario { get; set; }
        /// <summary>
        /// Nullable, so a collaborator can exist without a Cargo, in which case Cargo stays null.
        /// </summary>
        public int? IdCargo { get; set; }
        public string LoginAnaliseCredito { get; set; }
        public string SenhaAnaliseCredito { get; set; }
        public bool Administrador { get; set; }
        public bool ContatoDaRevenda { get; set; }

        public virtual Usuario Usuario { get; set; }
        public virtual Cargo Cargo { get; set; }
        /// <summary>
        /// Unlike the other collections, this one has no initializer and is null on a newly
        /// constructed instance until it is assigned or loaded.
        /// </summary>
        public virtual ICollection<SeguroProagro> SegurosProagroQueImprimiu { get; set; }
        public virtual ICollection<ColaboradorPerfil> Perfis { get; set; } = new HashSet<ColaboradorPerfil>();
        public virtual ICollection<AnaliseSureg> AnalisesSureg { get; set; } = new HashSet<AnaliseSureg>();
        public virtual ICollection<Kit> Kits { get; set; } = new HashSet<Kit>();
        public virtual ICollection<PropostaApontamento> PropostasApontamentos { get; set; } = new HashSet<PropostaApontamento>();
        public virtual ICollection<ParecerDoAnexoDoRecursoLiberado> PareceresDoAnexoDoRecursoLiberado { get; set; } = new HashSet<ParecerDoAnexoDoRecursoLiberado>();
        public virtual ICollection<PendenciaDeAnexoNecessario> PendenciasDeAnexosNecessarios { get; set; } = new HashSet<PendenciaDeAnexoNecessario>();
        public virtual ICollection<HistoricoAnaliseCoordenador> HistoricosAnaliseCoordenador { get; set; } = new HashSet<HistoricoAnaliseCoordenador>();
        public virtual ICollection<AnaliseCoordenador> AnaliseCoordenador { get; set; } = new HashSet<AnaliseCoordenador>();
        public virtual ICollection<SeguroProagroAcionado> SegurosProagroAcionado { get; set; } = new HashSet<SeguroProagroAcionado>();
    }
}

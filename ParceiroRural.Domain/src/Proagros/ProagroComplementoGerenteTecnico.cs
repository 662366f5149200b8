using System.Collections.Generic;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Proagros
{
    /// <summary>
    /// Technical manager's complement to a request analysis: the expert (perito) assigned.
    /// </summary>
    public class ProagroComplementoGerenteTecnico
    {
        public int Id { get; set; }
        public int IdAnaliseSolicitacao { get; set; }
        public int IdUsuario { get; set; }
        public int IdPerito { get; set; }
        public int Versao { get; set; }

        public virtual ProagroAnaliseSolicitacao ProagroAnaliseSolicitacao { get; set; }
        public virtual TecnicoAgronomo Perito { get; set; }
        public virtual ICollection<Proagro> Proagros { get; set; } = new HashSet<Proagro>();
    }
}

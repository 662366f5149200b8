using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Proagros
{
    /// <summary>
    /// Versioned Proagro request; a new version points at the one it replaces (IdOriginal).
    /// </summary>
    public class ProagroSolicitacao
    {
        public int Id { get; set; }
        public int IdProagro { get; set; }
        public int? IdOriginal { get; set; }
        public int Versao { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime? DataEnvio { get; set; }
        public string Parecer { get; set; }

        public virtual Proagro Proagro { get; set; }
        public virtual ProagroSolicitacao VersaoAnterior { get; set; }
        public virtual ProagroAnaliseSolicitacao ProagroAnaliseSolicitacao { get; set; }
        public virtual ICollection<ProagroAnexo> ProagrosAnexo { get; set; } = new HashSet<ProagroAnexo>();
        public virtual ICollection<ProagroSolicitacao> Solicitacoes { get; set; } = new HashSet<ProagroSolicitacao>();
    }
}

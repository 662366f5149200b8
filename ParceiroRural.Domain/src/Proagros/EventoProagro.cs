using System.Collections.Generic;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Proagros
{
    /// <summary>
    /// Loss event (evento) that a Proagro claim names.
    /// </summary>
    public class EventoProagro
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public bool Excluido { get; set; }

        public virtual ICollection<SeguroProagro> SegurosProagro { get; set; } = new HashSet<SeguroProagro>();
        public virtual ICollection<ProagroAnaliseSolicitacao> ProagrosAnaliseSolicitacao { get; set; } = new HashSet<ProagroAnaliseSolicitacao>();
    }
}

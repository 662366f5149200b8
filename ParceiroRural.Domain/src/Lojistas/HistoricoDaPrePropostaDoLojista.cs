/*
 * Records one status a dealer pre-proposal was put in, together with the user who did it and when;
 * the pre-proposal's Historicos collection holds these rows.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Lojistas.Enums;
using System;

namespace ParceiroRural.Domain.Lojistas
{
    public class HistoricoDaPrePropostaDoLojista
    {
        public int Id { get; set; }
        public int IdPrePropostaDoLojista { get; set; }
        public int IdUsuario { get; set; }
        public DateTime Data { get; set; }
        public StatusDaPrePropostaDoLojista Status { get; set; }

        public virtual PrePropostaDoLojista PrePropostaDoLojista { get; set; }
        public virtual Usuario Usuario { get; set; }
    }
}

/*
 * Holds one record of work done by a user on a proposal. It has a start date and an optional end
 * date, a location that starts as AnaliseSureg, a version number, and links to the user and the
 * proposal.
 */
using System;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Esforcos.Enums;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Esforcos
{
    public class Esforco
    {
        public int Id { get; set; }

        public int IdUsuario { get; set; }

        public int IdProposta { get; set; }

        public DateTime DataInicial { get; set; }

        public DateTime? DataFinal { get; set; }

        public LocalDoEsforco Local { get; set; } = LocalDoEsforco.AnaliseSureg;

        public int Versao { get; set; }

        public Usuario Usuario { get; set; }

        public Proposta Proposta { get; set; }
    }
}

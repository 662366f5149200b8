/*
 * One dated opinion a user wrote on a pre-proposal, kept in its Pareceres collection apart from
 * the pre-proposal's single Parecer text.
 */
using ParceiroRural.Domain.Contas;
using System;

namespace ParceiroRural.Domain.Lojistas
{
    public class ParecerDoLojista
    {
        public int Id { get; set; }
        public int IdPrePropostaDoLojista { get; set; }
        public int IdUsuario { get; set; }
        public DateTime Data { get; set; }
        public string Parecer { get; set; }

        public virtual PrePropostaDoLojista PrePropostaDoLojista { get; set; }
        public virtual Usuario Usuario { get; set; }
    }
}

/*
 * One notice text for one user on a pre-proposal; Data stays null until the message manager's
 * Baixar stamps it.
 */
using System;

namespace ParceiroRural.Domain.Lojistas
{
    public sealed class MensagemDaPrePropostaDoLojista
    {
        public int Id { get; set; }
        public int IdPrePropostaDoLojista { get; set; }
        public int IdUsuario { get; set; }
        public string Texto { get; set; }
        public DateTime? Data { get; set; }
    }
}

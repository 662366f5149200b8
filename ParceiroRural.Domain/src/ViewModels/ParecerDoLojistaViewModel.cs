/*
 * An opinion a user left on a store pre-proposal, with a timestamp, the text and the user's name
 * for display.
 */
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class ParecerDoLojistaViewModel
    {
        public int Id { get; set; }
        public int IdPrePropostaDoLojista { get; set; }
        public int IdUsuario { get; set; }
        public DateTime Data { get; set; }
        public string Parecer { get; set; }
        public string NomeDoUsuario { get; set; }
    }
}

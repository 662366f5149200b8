/*
 * Every field is nullable, so each part of the proposal data can be left unset on its own.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class DadosDaPropostaViewModel
    {
        public int? IdRegimeDeCriacao { get; set; }
        public string Safra { get; set; }
        public int? Prazo { get; set; }
        public int? Carencia { get; set; }
    }
}

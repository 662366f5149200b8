/*
 * Carries a proposal's data-entry analysis: the credit note number and due date, who updated the
 * registration or registered the operation and when, the credit approval date, a note and three
 * kit state flags.
 */
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnaliseCelulaDigitacaoViewModel
    {
        public int IdProposta { get; set; }

        public DateTime DataCriacao { get; set; }

        public int IdColaborador { get; set; }

        public string NumeroCedulaSiac { get; set; }

        public DateTime? VencimentoCedulaSiac { get; set; }

        /// <summary>
        /// These collaborator ids and dates are nullable, so each step can stay unset while the
        /// analysis itself exists.
        /// </summary>
        public int? IdColaboradorAtualizouCadastro { get; set; }

        public DateTime? DataCadastroAtualizado { get; set; }

        public int? IdColaboradorCadastrouOperacao { get; set; }

        public DateTime? DataOperacaoCadastrada { get; set; }

        public DateTime? DataDaAprovacaoDeCredito { get; set; }

        public string Observacao { get; set; }

        public bool PossuiKit { get; set; }

        public bool KitFoiReaberto { get; set; }

        public bool EstaComKitFinalizado { get; set; }
    }
}

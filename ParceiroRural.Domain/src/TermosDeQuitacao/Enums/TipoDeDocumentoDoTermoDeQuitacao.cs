/*
 * Document kind on a discharge term: Cpf is 1 and Cnpj is 2, each with an upper-case Display
 * label.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.TermosDeQuitacao.Enums
{
    public enum TipoDeDocumentoDoTermoDeQuitacao
    {
        [Display(Name = "CPF")]
        Cpf = 1,

        [Display(Name = "CNPJ")]
        Cnpj = 2,
    }
}

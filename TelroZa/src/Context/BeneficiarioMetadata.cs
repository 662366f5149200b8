/*
 * Supplies DataAnnotations display labels for Beneficiario's Nome, Endereco and Cep, linked
 * through the MetadataType attribute on Beneficiario.
 */
using System.ComponentModel.DataAnnotations;

namespace TelroZa.Context
{
    public sealed class BeneficiarioMetadata
    {
        [Display(Name = "Nome Completo/Denomina��o Social")]
        public string Nome { get; set; }

        [Display(Name = "Endere�o Completo (Rua/Av.N�mero, complemento)")]
        public string Endereco { get; set; }

        [Display(Name = "CEP")]
        public string Cep { get; set; }
    }
}

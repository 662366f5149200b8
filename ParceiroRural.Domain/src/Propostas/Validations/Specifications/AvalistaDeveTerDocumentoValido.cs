/*
 * Accepts a guarantor whose document passes either the CPF or the CNPJ check from the helpers, so
 * either kind of document number is enough.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AvalistaDeveTerDocumentoValido : ISpecification
    {
        private readonly Avalista _avalista;

        public AvalistaDeveTerDocumentoValido(Avalista avalista)
        {
            _avalista = avalista;
        }


        public bool IsSatisfiedBy()
        {
            return _avalista.Documento.IsCpf() || _avalista.Documento.IsCnpj();
        }

        public string ErrorMessage()
        {
            return "O documento do avalista é inválido.";
        }
    }
}

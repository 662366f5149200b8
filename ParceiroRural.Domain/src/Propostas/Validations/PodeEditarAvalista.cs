/*
 * Editing a guarantor depends only on its document passing AvalistaDeveTerDocumentoValido.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeEditarAvalista : Validator
    {
        public PodeEditarAvalista(Avalista avalista)
        {
            Add(new AvalistaDeveTerDocumentoValido(avalista));
        }
    }
}

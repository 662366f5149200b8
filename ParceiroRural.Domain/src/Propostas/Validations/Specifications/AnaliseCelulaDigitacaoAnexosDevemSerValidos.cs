/*
 * Specializes AnexosDevemSerValidos for the CelulaDeDigitacao analysis. It asks the
 * necessary-attachment lister for that step's list and hands it to the base constructor, whose
 * parameter order differs from this one.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Anexos.Validations.Specifications;
using ParceiroRural.Domain.AnexosNecessarios;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AnaliseCelulaDigitacaoAnexosDevemSerValidos : AnexosDevemSerValidos
    {
        public AnaliseCelulaDigitacaoAnexosDevemSerValidos(
            Proposta proposta,
            IListadorDeAnexosNecessarios listadorDeAnexosNecessarios,
            IListadorDeAnexos listadorDeAnexos)
            : base(proposta, listadorDeAnexosNecessarios.ParaAnaliseCelulaDeDigitacao(proposta), listadorDeAnexos)
        {
        }
    }
}

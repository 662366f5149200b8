/*
 * Collects matricula problems in the AnaliseSureg through two specifications. The overlap check
 * also receives the data context.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class TemProblemasParaCorrigirNaMatricula : Validator
    {
        public TemProblemasParaCorrigirNaMatricula(Proposta proposta, IParceiroRuralContext context)
        {
            // Without an AnaliseSureg the constructor returns before adding any specification.
            if (proposta.AnaliseSureg == null) return;

            Add(new AnaliseSuregDeveTerMatriculasReferenciadasNoCampoImoveisBeneficiados(proposta));
            Add(new AnaliseSuregNaoDeveTerMatriculasSobrepostas(proposta, context));
        }
    }
}

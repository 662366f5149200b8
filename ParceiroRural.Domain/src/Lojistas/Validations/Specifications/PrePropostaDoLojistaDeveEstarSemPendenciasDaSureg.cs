/*
 * A specification that fails while any attachment of the pre-proposal has a SUREG analysis marked
 * Reprovado, or one marked Devolvido with no justification. It walks AnexosDaPrePropostaDoLojista
 * and each attachment's analyses, so both must be available on the entity.
 */
using IronBug.DomainValidation;
using IronBug.Helpers;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using System.Linq;

namespace ParceiroRural.Domain.Lojistas.Validations.Specifications
{
    public sealed class PrePropostaDoLojistaDeveEstarSemPendenciasDaSureg : ISpecification
    {
        private readonly PrePropostaDoLojista _prePropostaDoLojista;
        /// <summary>
        /// Set only by a failing IsSatisfiedBy call, and null until then.
        /// </summary>
        private string _errorMessage;

        public PrePropostaDoLojistaDeveEstarSemPendenciasDaSureg(PrePropostaDoLojista prePropostaDoLojista)
        {
            _prePropostaDoLojista = prePropostaDoLojista;
        }

        public bool IsSatisfiedBy()
        {
            var anexos = _prePropostaDoLojista.AnexosDaPrePropostaDoLojista.Select(q => q.Anexo)
                .ToList();

            var anexosReprovados = anexos
                .Where(q => q.AnalisesSuregAnexo.Any(x => x.Status == StatusDoAnexo.Reprovado))
                .ToList();

            if (anexosReprovados.Any())
            {
                _errorMessage = "Os seguintes anexos estão reprovados: ";
                // Names are joined with line breaks, so two files produce "a.pdf\nb.pdf" after the
                // prefix.
                _errorMessage += string.Join("\n", anexosReprovados.Select(x => x.NomeArquivo));
            }

            var anexosDevolvidosSemJustificativa = anexos
                .Where(q => q.AnalisesSuregAnexo.Any(x =>
                    x.Status == StatusDoAnexo.Devolvido && (x.Justificativa == null || x.Justificativa == "")))
                .ToList();

            if (anexosDevolvidosSemJustificativa.Any())
            {
                // When both kinds of problem exist, this assignment replaces the rejection
                // message, so only the returned attachments are listed.
                _errorMessage = "Os seguintes anexos foram devolvidos, exclua-o ou justifique: ";
                _errorMessage += string.Join("\n", anexosDevolvidosSemJustificativa.Select(x => x.NomeArquivo));
            }

            return
                !anexosDevolvidosSemJustificativa.Any() &&
                !anexosReprovados.Any();
        }

        public string ErrorMessage()
        {
            return _errorMessage;
        }
    }
}

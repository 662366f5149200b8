/*
 * Checks that the registration numbers cited in the SUREG analysis "Imóveis beneficiados" text
 * match the property registrations recorded on the proposal, in both directions. IsSatisfiedBy
 * first confirms that each recorded number is cited, then that each cited number is recorded, and
 * stops at the first mismatch. It stores the message for that mismatch in _erro. ErrorMessage
 * returns that stored text, so it only has meaning after IsSatisfiedBy has returned false.
 */
using System.Linq;
using System.Text.RegularExpressions;
using IronBug.DomainValidation;
using IronBug.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AnaliseSuregDeveTerMatriculasReferenciadasNoCampoImoveisBeneficiados : ISpecification
    {
        private readonly Proposta _proposta;
        /// <summary>
        /// Stays null until a check fails and is never cleared, so after a later passing call it
        /// still holds the last failure.
        /// </summary>
        private string _erro;

        /// <summary>
        /// Matches a marker of *, ** or ## followed by M and digits or dots, case-insensitively;
        /// for example, "*M1.234" and "##m55" both match.
        /// </summary>
        private readonly Regex _regexMatricula = new Regex(@"((\*|\*\*|##)M[0-9.]+)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        public AnaliseSuregDeveTerMatriculasReferenciadasNoCampoImoveisBeneficiados(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // With no analysis, or a null text, there is nothing to compare, so the rule passes;
            // an empty string still goes on to the checks.
            if (_proposta.AnaliseSureg?.ImoveisBeneficiados is null)
            {
                return true;
            }

            var campoTexto = _proposta.AnaliseSureg.ImoveisBeneficiados;
            // Registered numbers pass through OnlyNumbers and ToInt, so that "1.234" and a cited
            // "*M1.234" can both compare as 1234.
            var numeros = _proposta
                .AnalisesTecnicaMatriculas
                .Select(q => q.Matricula.Numero.OnlyNumbers().ToInt())
                .ToList();
            // Strips every non-digit from each match, so "**M1.234" becomes 1234.
            var citados = _regexMatricula.Matches(campoTexto)
                .Cast<Match>()
                .Select(m => Regex.Replace(m.Value, "[^0-9]", "").ToInt())
                .ToList();

            foreach (var numero in numeros)
            {
                // The literal Contains tests only find undotted forms such as "*M1234"; citados
                // also covers dotted citations.
                if (!campoTexto.Contains($"*M{numero}") && !campoTexto.Contains($"**M{numero}") && !campoTexto.Contains($"##M{numero}") && !citados.Contains(numero))
                {
                    _erro = $"A matrícula {numero} não foi referenciada no campo Imóveis beneficiados";
                    return false;
                }
            }

            // The reverse pass runs only after every registered number has been found, so a
            // missing registration is reported before an unregistered citation.
            foreach (Match match in _regexMatricula.Matches(_proposta.AnaliseSureg.ImoveisBeneficiados))
            {
                var numero = Regex.Replace(match.Value, "[^0-9]", "").ToInt();

                if (!numeros.Contains(numero))
                {
                    _erro = $"A matrícula {numero} foi referenciada no campo Imóveis beneficiados, mas não foi cadastrada";
                    return false;
                }
            }

            return true;
        }

        public string ErrorMessage()
        {
            return _erro;
        }
    }
}

/*
 * Checks, for each technical-analysis matricula, whether each of three required attachment types
 * is linked to it, and fails if any is missing. IsSatisfiedBy fills the list that ErrorMessage
 * joins, so ErrorMessage must run after IsSatisfiedBy.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using IronBug.DomainValidation;
using IronBug.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerTodosOsAnexosObrigatoriosPreenchidos : ISpecification
    {
        private readonly Proposta _proposta;
        /// <summary>
        /// Filled only by IsSatisfiedBy and never cleared in this class, so a second call adds its
        /// findings to those of the first.
        /// </summary>
        private readonly List<string> _anexosFaltantes = new List<string>();

        public PropostaDeveTerTodosOsAnexosObrigatoriosPreenchidos(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            var anexos = new[]
                { TipoDeAnexoNecessario.Matricula, TipoDeAnexoNecessario.ReciboDoCar, TipoDeAnexoNecessario.DemonstrativoDoCar };

            foreach (var idMatricula in _proposta.AnalisesTecnicaMatriculas.Select(q => q.IdMatricula).ToList())
            {
                foreach (var tipo in anexos)
                {
                    // An attachment covers a matricula only if it has the current type and one of
                    // its AnexosDaMatricula points at that IdMatricula. For example, a ReciboDoCar
                    // linked only to matricula 7 leaves matricula 8 missing one.
                    if (_proposta.PropostaAnexos.Select(q => q.Anexo).Where(a => a.AnexoNecessario.Tipo == tipo).FirstOrDefault(a => a.AnexosDaMatricula.Any(m => m.IdMatricula == idMatricula)) == null)
                    {
                        var matricula = _proposta.AnalisesTecnicaMatriculas.FirstOrDefault(m => m.IdMatricula == idMatricula)?.Matricula;

                        // When the matricula entity is null, the message omits its number.
                        if (matricula != null)
                        {
                            _anexosFaltantes.Add(tipo.DisplayName() + " não foi anexado para a matrícula #" + matricula.Numero);
                        }
                        else
                        {
                            _anexosFaltantes.Add(tipo.DisplayName() + " não foi anexado");
                        }
                    }
                }
            }

            return _anexosFaltantes.Count == 0;
        }

        public string ErrorMessage()
        {
            // The first entry follows the colon directly; two entries A and B give "...anexados:
            // A\n • B".
            return "Os seguintes anexos tiveram algum problema ao serem anexados: " + string.Join("\n • ", _anexosFaltantes);
        }
    }
}

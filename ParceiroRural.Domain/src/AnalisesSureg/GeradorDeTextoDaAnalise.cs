/*
 * Produces the description text of the beneficiary property. The matricula overload reuses the
 * newest stored description for the same registry number and office, taken only from proposals
 * with a registered data-entry operation date. If none exists, it composes new text from the
 * registry, city and office rows read through the injected context. The proposal overload joins
 * the descriptions already stored on that proposal.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels;
using System.Linq;

namespace ParceiroRural.Domain.AnalisesSureg
{
    internal sealed class GeradorDeTextoDaAnalise : IGeradorDeTextoDaAnalise
    {
        private readonly IParceiroRuralContext _context;

        public GeradorDeTextoDaAnalise(IParceiroRuralContext context)
        {
            _context = context;
        }

        public string GerarDescricaoDoImovelBeneficiado(AnaliseTecnicaMatriculaViewModel analiseTecnicaMatricula)
        {
            // Both Numero and IdOficio must match. Among the matches the latest
            // DataOperacaoCadastrada wins, so when two earlier proposals match, the one registered
            // later supplies the text.
            var analiseTecnicaMatriculaAntiga = _context.AnalisesTecnicaMatricula
                .Where( q => q.DescricaoDoImovelBeneficiado != null && q.DescricaoDoImovelBeneficiado != "" &&
                            q.Proposta.AnaliseCelulaDigitacao != null && q.Proposta.AnaliseCelulaDigitacao.DataOperacaoCadastrada != null &&
                            q.Matricula.Numero == analiseTecnicaMatricula.Matricula.Numero && q.Matricula.IdOficio == analiseTecnicaMatricula.Matricula.IdOficio )
                .OrderByDescending( q => q.Proposta.AnaliseCelulaDigitacao.DataOperacaoCadastrada )
                .FirstOrDefault();

            if ( analiseTecnicaMatriculaAntiga == null )
            {
                var cidade = _context.Cidades.FirstOrDefault( q => q.Id == analiseTecnicaMatricula.Matricula.IdCidade );
                // First throws when the office id has no row. The city lookup above may return
                // null, and then the office's city is used for the municipality.
                var oficio = _context.Oficios.First( q => q.Id == analiseTecnicaMatricula.Matricula.IdOficio );
                var matricula = analiseTecnicaMatricula.Matricula;
                var municipio = cidade ?? oficio.Cidade;
                return $"*M{matricula.Numero} com área total de {matricula.AreaTotal} hectares, situado no municipio de {municipio.Nome}-{municipio.Uf}, conforme matricula {matricula.Numero}, do {oficio.Descricao}";
            }

            return analiseTecnicaMatriculaAntiga.DescricaoDoImovelBeneficiado;
        }

        public string GerarDescricaoDoImovelBeneficiado(Proposta proposta )
        {
            if ( proposta == null )
            {
                return string.Empty;
            }

            var matriculas = proposta.AnalisesTecnicaMatriculas
                                    .Where( q => q.DescricaoDoImovelBeneficiado != null && q.DescricaoDoImovelBeneficiado != "" )
                                    .Select( q => q.DescricaoDoImovelBeneficiado )
                                    .ToList();
            // Entries are separated by a blank line; when none are stored, the result is an empty
            // string.
            return string.Join( "\n\n", matriculas);
        }
    }
}

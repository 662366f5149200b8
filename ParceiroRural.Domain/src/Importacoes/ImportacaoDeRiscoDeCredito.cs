/*
 * Sets the credit risk of current-world associates from a semicolon file whose first line is a
 * header. For each row the legal rating in column 0 is used, or the suggested rating in column 1
 * when column 0 is blank. The chosen rating is cleaned by TratarRisco and written to the associate
 * whose account matches column 2. Rows with no match are ignored, and tracked changes are saved
 * once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.MundoAtual;

namespace ParceiroRural.Domain.Importacoes
{
    public sealed class ImportacaoDeRiscoDeCredito : ImportadorBase, IImportacaoDeRiscoDeCredito
    {
        private readonly IParceiroRuralContext _context;
        private readonly Regex _regexRisco = new Regex(@"^\d_(?<Risco>[\p{L}]+)(?<Numero>\d?)$", RegexOptions.Compiled);

        public ImportacaoDeRiscoDeCredito(IParceiroRuralContext context)
        {
            _context = context;
        }

        protected override void LerLinhas(IEnumerable<string> linhas)
        {
            // Loaded once into a dictionary keyed by account, so no row needs its own query; a
            // repeated account makes ToDictionary throw.
            var associados = _context.AssociadosDoMundoAtual.ToDictionary(q => q.ContaCorrente);
            var i = 0;
            foreach (var linha in linhas)
            {
                if(++i == 1) continue;
                
                var partes = linha.Split(';');
                // For example, "123456" becomes "12345-6", and "23456" is first padded to
                // "023456", giving "02345-6".
                var chapeado = partes[2].PadLeft(6, '0').Insert(5, "-");
                var sugerido = partes[1].Trim();
                var ratingLegal = partes[0].Trim();
                var rating = TratarRisco(!string.IsNullOrWhiteSpace(ratingLegal) ? ratingLegal : sugerido);
                if (!associados.TryGetValue(chapeado, out var associadoMundoAtual)) continue;
                associadoMundoAtual.Risco = rating;
                
            }

            _context.SaveChanges();
        }

        private string TratarRisco(string risco)
        {
            // For example, "3_Medio2" becomes "Medio 2" and "1_Baixo" becomes "Baixo" after
            // trimming. Values that do not match the pattern pass through unchanged.
            return _regexRisco.Replace(risco, "${Risco} ${Numero}").Trim();
        }
    }
}

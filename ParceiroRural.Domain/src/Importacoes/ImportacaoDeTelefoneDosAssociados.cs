/*
 * Updates associates' mobile numbers from lines of the form telephone;mobile;six-digit account. A
 * dash is inserted before the last digit of the account, and the first of the two numbers that
 * formats to at least 12 characters is chosen. A direct SQL UPDATE then sets the mobile number and
 * turns on SMS for that account. Each update runs at once, so no SaveChanges call is needed.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Importacoes
{
    public sealed class ImportacaoDeTelefoneDosAssociados : ImportadorBase, IImportacaoDeTelefoneDosAssociados
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// The account must be exactly six digits at the end of the line.
        /// </summary>
        private readonly Regex _validacaoDaLinha = new Regex(@"^(?<Telefone>.*);(?<Celular>.*);(?<ContaCorrente>\d{6})$", RegexOptions.Compiled);

        public ImportacaoDeTelefoneDosAssociados(IParceiroRuralContext context)
        {
            _context = context;
        }

        protected override void LerLinhas(IEnumerable<string> linhas)
        {
            foreach (var linha in linhas)
            {
                if (linha == null || !_validacaoDaLinha.IsMatch(linha)) continue;
                var partes = linha.Split(';');
                var contaCorrente = FormatarContaCorrente(partes[2]);                
                var celular = "";
                foreach (var numero in new[] {partes[0], partes[1]})
                {
                    celular = FormatarCelular(numero);
                    // The telephone column is tried first. If neither number qualifies, the result
                    // of the last attempt is tested below and the row is skipped.
                    if(celular.Length >= 12)break;
                }

                if (celular.Length < 12) continue;

                // The values travel as the parameters @p0 and @p1 rather than being placed into
                // the SQL text.
                _context.Database.ExecuteSqlCommand("UPDATE Associado SET Celular = @p0, GostariaDeReceberInformacoesViaSms = 1 WHERE ContaCorrente = @p1", celular, contaCorrente);
            }
        }

        private static string FormatarContaCorrente(string contaCorrente)
        {
            contaCorrente = contaCorrente.Insert(5, "-");
            return contaCorrente;
        }

        /// <summary>
        /// For example, "11987654321" gives "(11) 98765-4321", and the 10-digit "1187654321" first
        /// gains a 9 at index 2 and ends the same way. A number whose third character is not 8 or
        /// 9, such as "1134567890", is returned unchanged and is later rejected for being shorter
        /// than 12 characters.
        /// </summary>
        private static string FormatarCelular(string celular)
        {
            celular = celular.Replace(" ", "").Replace("\"", "");
            if (celular.Length < 10) return celular;
            if (celular[2] != '9' && celular[2] != '8') return celular;
            if (celular.Length == 10)
            {
                celular = celular.Insert(2, "9");
            }

            celular = celular.Insert(0, "(");
            celular = celular.Insert(3, ") ");
            celular = celular.Insert(10, "-");
            return celular;
        }
    }
}

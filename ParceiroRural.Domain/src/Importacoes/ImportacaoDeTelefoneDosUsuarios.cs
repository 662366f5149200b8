/*
 * Replaces users' phone numbers from a semicolon file that starts with a header line. The login is
 * in column 5 and candidate numbers are in columns 2 to 4. For each row with a known login, the
 * first candidate with exactly 11 digits after non-digits are removed is formatted. All of that
 * user's existing phones are then removed and the new one is added, and the changes are saved once
 * after reading ends.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.Importacoes
{
    internal class ImportacaoDeTelefoneDosUsuarios : IImportacaoDeTelefoneDosUsuarios
    {
        private readonly IParceiroRuralContext _context;

        public ImportacaoDeTelefoneDosUsuarios(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Importar(Stream stream)
        {
            // All users are loaded once, so the login lookup is done in memory.
            var usuarios = _context.Usuarios.ToList();
            var regexNumero = new Regex("[^0-9]", RegexOptions.Compiled);
            if (stream == null) return;
            var linha = 0;
            using (var reader = new StreamReader(stream))
            {
                while (reader.ReadLine() is { } line)
                {
                    if (linha == 0)
                    {
                        linha++;
                        continue;
                    }
                    var partes = line.Split(';');
                    var login = partes[5].Trim();
                    var usuario = usuarios.FirstOrDefault(q => q.Login == login);
                    if (usuario == null) continue;
                    // Columns are tried in the order 2, 3, 4.
                    var telefone = new[] { partes[2], partes[3], partes[4]}
                        .Select(q => regexNumero.Replace(q, ""))
                        .FirstOrDefault(q => !string.IsNullOrWhiteSpace(q) && q.Length == 11);

                    if (telefone == null) continue;
                    
                    // ToList takes a copy first, so removing phones does not change the sequence
                    // being looped over.
                    foreach (var telefoneDoUsuario in usuario.Telefones.ToList())
                    {
                        _context.Telefones.Remove(telefoneDoUsuario);
                    }

                    // Inserting from right to left keeps the earlier indexes valid; for example
                    // "11987654321" becomes "1198765-4321", then "11) 98765-4321", then "(11)
                    // 98765-4321".
                    telefone = telefone.Insert(7, "-").Insert(2, ") ").Insert(0, "(");

                    _context.Telefones.Add(new Telefone()
                    {
                        IdUsuario = usuario.Id,
                        Numero = telefone
                    });
                }

                _context.SaveChanges();
            }
        }
    }
}

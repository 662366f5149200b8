/*
 * Copies phone numbers from a semicolon file onto service units. The first line is a header. On
 * every other line, the part after the first dash in column 0 is the unit number and column 8 is
 * the phone. The phone replaces the unit's phone when the unit exists and the phone is not blank.
 * Units are loaded into memory once, and the changes are saved together.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.Importacoes
{
    internal class ImportacaoDeTelefoneDasAgencias : IImportacaoDeTelefoneDasAgencias
    {
        private readonly IParceiroRuralContext _context;

        public ImportacaoDeTelefoneDasAgencias(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Importar(Stream stream)
        {
            // Units with an empty number are left out, and this query runs before the check for a
            // null stream.
            var unidadeDeAtendimentos = _context.UnidadesDeAtendimento.Where(q => q.Numero != string.Empty).ToList();
            if (stream == null) return;
            var linha = 0;
            using (var reader = new StreamReader(stream))
            {
                // The { } pattern ends the loop when ReadLine returns null at the end of the
                // stream.
                while (reader.ReadLine() is { } line)
                {
                    if (linha == 0)
                    {
                        linha++;
                        continue;
                    }
                    var partes = line.Split(';');
                    // For example, "AG-0042" gives "0042". Only the second dash-separated piece is
                    // used, and it is compared without trimming.
                    var numero = partes[0].Split('-')[1];
                    var telefone = partes[8].Trim();
                    var unidadeDeAtendimento = unidadeDeAtendimentos.FirstOrDefault(q => q.Numero == numero);
                    if (unidadeDeAtendimento == null || string.IsNullOrWhiteSpace(telefone)) continue;
                    unidadeDeAtendimento.Telefone = telefone;
                }
            }
            
            _context.SaveChanges();
        }
    }
}

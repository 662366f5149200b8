/*
 * Sets the birth dates of existing associates from a semicolon file with a CPF in column 1 and a
 * date in column 7. The CPF is left-padded with zeros to 11 digits and formatted before the
 * lookup. Rows with anything in column 8, or with no matching associate, are skipped, and all
 * changes are saved together.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Importacoes
{
    public sealed class ImportacaoDeDataDeNascimentoDosAssociados : ImportadorBase, IImportacaoDeDataDeNascimentoDosAssociados
    {
        private readonly IParceiroRuralContext _context;

        public ImportacaoDeDataDeNascimentoDosAssociados(IParceiroRuralContext context)
        {
            _context = context;
        }

        protected override void LerLinhas(IEnumerable<string> linhas)
        {
            foreach (var linha in linhas)
            {
                var partes = linha.Split(';');
                // Skips the header row and short rows; the length is checked before column 2 is read.
                if (partes.Length < 24 || partes[1].Contains("num_cpf")) continue;
                
                // For example, 1234567890 becomes 01234567890 before formatting, which restores a
                // leading zero.
                var cpf = partes[1].PadLeft(11, '0').CpfFormat();

                var dataNascimento = partes[7].ToDateTime();
                // A non-empty column 8 excludes the row.
                if (!string.IsNullOrWhiteSpace(partes[8].Trim())) continue;
                
                // This runs one database query per row.
                var associadoBanco = _context.Associados.FirstOrDefault(q => q.Documento == cpf);
                if (associadoBanco == null) continue;
                associadoBanco.DataDeNascimento = dataNascimento;
                _context.Associados.AddOrUpdate(associadoBanco);
            }

            _context.SaveChanges();
        }
    }
}

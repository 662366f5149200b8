/*
 * Adds exceptions (Excecao) for associates from a semicolon file: the account is in column 0, the
 * exception type in column 11, the opinion in column 16 and the value in column 17. A row is kept
 * only when it has exactly 18 fields, its value is not zero and its account matches an existing
 * associate. All kept rows are saved at once.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Excecoes;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Importacoes
{
    public class ImportacaoDeExcecoes : ImportadorBase, IImportacaoDeExcecoes
    {
        private IParceiroRuralContext _context;

        public ImportacaoDeExcecoes(IParceiroRuralContext context)
        {
            _context = context;
        }

        protected override void LerLinhas(IEnumerable<string> linhas)
        {
            foreach (var linha in linhas)
            {
                var partes = linha.Split(';');

                if (partes.Length < 17) continue;
                
                var contaCorrente = partes[0].AccountFormat();
                var excecao = partes[11].Trim();
                var parecer = partes[16].Trim();
                // A 17-field row has no value column, so its value is 0 and the row is skipped.
                // "R$" is removed before the value is parsed with App.CulturaPadrao.
                var valor = partes.Length == 18 ? partes[17].Replace("R$", "").ToDecimal(App.CulturaPadrao) : 0M;
                if (valor == 0M) continue;
                // The formatted account must equal Associado.ContaCorrente exactly.
                var associado = _context.Associados.FirstOrDefault(q => q.ContaCorrente == contaCorrente);
                if (associado == null) continue;
                _context.Excecoes.AddOrUpdate(new Excecao
                {
                    IdAssociado = associado.Id,
                    Parecer = parecer,
                    TipoDeExcecao = excecao,
                    Valor = valor
                });
            }

            _context.SaveChanges();
        }
    }
}

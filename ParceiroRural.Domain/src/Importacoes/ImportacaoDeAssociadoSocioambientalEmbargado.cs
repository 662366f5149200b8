/*
 * Imports socio-environmental embargo rows from a semicolon-separated file. A row is kept when it
 * has at least 17 fields and column 4 holds an 11- or 14-character CPF or CNPJ. The document is
 * formatted and upserted together with the restriction reason from column 16, and all rows are
 * saved in one call.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MundoAtual;

namespace ParceiroRural.Domain.Importacoes
{
    public sealed class ImportacaoDeAssociadoSocioambientalEmbargado : ImportadorBase, IImportacaoDeAssociadoSocioambientalEmbargado
    {
        private readonly IParceiroRuralContext _context;

        public ImportacaoDeAssociadoSocioambientalEmbargado(IParceiroRuralContext context)
        {
            _context = context;
        }

        protected override void LerLinhas(IEnumerable<string> linhas)
        {
            foreach (var linha in linhas)
            {
                var partes = linha.Split(';');
                if (partes.Length < 17) continue;
                
                var cpfCnpj = partes[4].Trim();
                // Any other length skips the row, so only documents formatted as a CPF or a CNPJ
                // reach the database.
                switch (cpfCnpj.Length)
                {
                    case 11:
                        cpfCnpj = cpfCnpj.CpfFormat();
                        break;
                    case 14:
                        cpfCnpj = cpfCnpj.CnpjFormat();
                        break;
                    default:
                        continue;
                }

                // The reason is cut to at most 200 characters before it is stored.
                var motivoDaRestricao = partes[16].Trim().Truncate(200);
                               
                _context.AssociadosSocioambientalEmbargados.AddOrUpdate(new AssociadoSocioambientalEmbargado
                { 
                    Documento = cpfCnpj,
                    MotivoDaRestricao = motivoDaRestricao
                });
            }
            _context.SaveChanges();
        }
    }
}

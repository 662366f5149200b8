/*
 * Imports socio-environmental eligibility rows from a semicolon-separated file, keyed by the
 * associate's formatted CPF or CNPJ. A row is kept when it has at least 13 fields and an 11- or
 * 14-character document in column 4. Each kept row is upserted through AddOrUpdate, and everything
 * is saved once after the loop.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MundoAtual;

namespace ParceiroRural.Domain.Importacoes
{
    public sealed class ImportacaoDeAssociadoSocioambientalElegivel : ImportadorBase, IImportacaoDeAssociadoSocioambientalElegivel
    {
        private readonly IParceiroRuralContext _context;

        public ImportacaoDeAssociadoSocioambientalElegivel(IParceiroRuralContext context)
        {
            _context = context;
        }

        protected override void LerLinhas(IEnumerable<string> linhas)
        {
            foreach (var linha in linhas)
            {
                // This economic-activity text contains a semicolon, so it is removed before
                // splitting to keep the later column indexes aligned.
                var partes = linha.Replace("Comercio; reparacao de veiculos automotores e motocicletas", "").Split(';');
                if (partes.Length < 13)
                    continue;
                var cpfCnpj = partes[4].Trim();
                // Only an 11-character value (CPF) or a 14-character value (CNPJ) is formatted and
                // kept. Any other length skips the row, because continue inside the switch moves
                // on to the next foreach iteration.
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

                // Columns 10 and 12 are converted with ToBoolean, and column 11 is kept as trimmed
                // text.
                var questionarioAplicado = partes[10].ToBoolean();
                var tipoDeQuestionario = partes[11].Trim();
                var obrigatorioRealizarQuestionario = partes[12].ToBoolean();
                
                _context.AssociadosSocioambientalElegiveis.AddOrUpdate(new AssociadoSocioambientalElegivel
                { 
                    Documento = cpfCnpj,
                    QuestionarioAplicado = questionarioAplicado,
                    TipoDeQuestionario = tipoDeQuestionario,
                    ObrigatorioRealizarQuestionario = obrigatorioRealizarQuestionario
                });
            }
            _context.SaveChanges();
        }
    }
}

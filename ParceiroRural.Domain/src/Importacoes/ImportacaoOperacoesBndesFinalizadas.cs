/*
 * Finalizes proposals listed in a semicolon-separated stream, matching the trimmed fourth column
 * against the SIAC note number stored in the typing cell analysis. It returns one message for each
 * matched line describing the change. All status changes are persisted together at the end.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Importacoes
{
    internal sealed class ImportacaoOperacoesBndesFinalizadas : IImportacaoOperacoesBndesFinalizadas
    {
        private readonly IParceiroRuralContext _context;

        public ImportacaoOperacoesBndesFinalizadas(IParceiroRuralContext context)
        {
            _context = context;
        }

        #region IImportacaoOperacoesBndesFinalizadas

        public List<string> Importar(Stream stream)
        {
            List<string> retorno = new List<string>();
            using (StreamReader reader = new StreamReader(stream))
            {
                string linha;
                while ((linha = reader.ReadLine()) != null)
                {
                    var col = linha.Split(';');

                    string numeroDacedulaSiac = col[3].Trim();
                    var proposta = _context.Propostas.FirstOrDefault(q => q.AnaliseCelulaDigitacao != null && q.AnaliseCelulaDigitacao.NumeroCedulaSiac == numeroDacedulaSiac);

                    if (proposta != null)
                    {
                        // The message is built before the assignment, so it reports the status the
                        // proposal had before. No status check is made, so an already finalized
                        // proposal is reported and set again.
                        retorno.Add(string.Format("A proposta {0} com status {1} foi alterada para finalizada", proposta.Id, proposta.Status.DisplayName()));
                        proposta.Status = StatusDaProposta.Finalizado;
                    }
                }
                _context.SaveChanges();
            }
            return retorno;
        }

        #endregion
    }
}

/*
 * Marks proposals as having their physical dossier received, reading a semicolon-separated stream
 * whose second column holds a proposal id. Each line is checked on its own against the context,
 * and all status changes are saved in one SaveChanges call after the whole stream is read.
 */
using System.IO;
using System.Linq;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Importacoes
{
    internal sealed class ImportacaoConferenciaDeDossieFisico : IImportacaoConferenciaDeDossieFisico
    {
        private readonly IParceiroRuralContext _context;

        public ImportacaoConferenciaDeDossieFisico(IParceiroRuralContext context)
        {
            _context = context;
        }

        #region IImportacaoConferenciaDeDossieFisico

        public void Importar(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string linha;
                while ((linha = reader.ReadLine()) != null)
                {
                    var col = linha.Split(';');
                    int idProposta = col[1].ToInt();
                    if (idProposta != 0)
                    {
                        // Only a proposal in DossieFisicoEnviado whose attachment pendencies are
                        // all Finalizado moves on. One with no pendencies also qualifies, since
                        // All is true on an empty set. Ids that match nothing are ignored without
                        // notice.
                        var proposta = _context.Propostas.FirstOrDefault(q => q.Id == idProposta && q.Status == StatusDaProposta.DossieFisicoEnviado && q.PendenciasDeAnexos.All(pa => pa.Status == Domain.PendenciasDeAnexo.Enums.StatusAnexoPendencia.Finalizado));
                        if (proposta != null)
                        {
                            proposta.Status = StatusDaProposta.DossieFisicoRecebido;
                        }
                    }
                }
                _context.SaveChanges();
            }
        }

        #endregion
    }
}

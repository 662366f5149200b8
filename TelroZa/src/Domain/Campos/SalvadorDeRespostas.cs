using System.Collections.Generic;
using System.Linq;
using TelroZa.Components;
using TelroZa.Context;

namespace TelroZa.Domain.Campos
{
    public class SalvadorDeRespostas
    {
        private readonly ParceiroRuralDataContext _context;


        public SalvadorDeRespostas(ParceiroRuralDataContext context)
        {
            _context = context;
        }


        /// <summary>
        /// Upserts answers keyed by field and attachment; an existing row keeps its identity and
        /// only its description changes.
        /// </summary>
        public void Salvar(IEnumerable<Resposta> respostas)
        {
            
            foreach (var resposta in respostas)
            {
                //Trata das entidades repetidas referentes aos Anexos aceitar todos e Aceitar fotos Anexadas
                var repostaAux = _context.Respostas.Where(q=> q.IdCampo == resposta.IdCampo && q.IdAnexo == resposta.IdAnexo).ToList();
                // Duplicate rows for the same key are removed, keeping the first one returned by
                // the query.
                if (repostaAux.Count() > 1)
                {
                    _context.Respostas.DeleteAllOnSubmit(repostaAux.Skip(1));
                };

                // Reads from the rows already loaded above, so it returns the same kept row.
                var resposta1 = repostaAux.FirstOrDefault();
                
                if (resposta1 == null)
                {
                    _context.Respostas.InsertOnSubmit(resposta);
                    continue;
                }


                resposta1.Descricao = resposta.Descricao;
            }


            // All inserts, deletes and updates go to the database in a single submit at the end.
            _context.SubmitOverwrite();
        }

        
    }
}

/*
 * Copies the attachments of a proposal's registry records onto the proposal itself. AnalisarAsync
 * loads the proposal with its attachment links and, through its technical analyses, each registry
 * record's attachments. It then adds a PropostaAnexo link for every registry attachment id the
 * proposal lacks and saves once.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
namespace ParceiroRural.Domain.NovasPropostas {
    internal sealed class AnalisadorDeDivergenciaDeAnexos : IAnalisadorDeDivergenciaDeAnexos {
        private readonly IParceiroRuralContext _context;
        public AnalisadorDeDivergenciaDeAnexos(IParceiroRuralContext context) {
            _context = context;
        }
        public async Task AnalisarAsync(int idProposta) {
            // The Include paths load in the same query the navigation collections that are read
            // below.
            Proposta? proposta = await _context.Propostas
                .Include(
                    q => q.PropostaAnexos
                        .Select(pa => pa.Anexo)
                )
                .Include(
                    q => q.AnalisesTecnicaMatriculas
                        .Select(atm => atm.Matricula.AnexosDaMatricula.Select(am => am.Anexo))
                )
                .FirstOrDefaultAsync(q => q.Id == idProposta);
            // An unknown id ends quietly and saves nothing.
            if (proposta == null) {
                return;
            }
            HashSet<int> idsAnexosDaProposta = proposta.PropostaAnexos
                .Select(pa => pa.IdAnexo)
                .ToHashSet();
            HashSet<int> idsAnexosDaMatricula = proposta.AnalisesTecnicaMatriculas
                .Select(atm => atm.Matricula)
                .SelectMany(m => m.AnexosDaMatricula)
                .Select(am => am.IdAnexo)
                .ToHashSet();
            // Add returns false for ids already linked, so each missing id yields exactly one new
            // link. For example, proposal ids {3} and registry ids {3,7} add only 7.
            foreach (int idAnexoDaMatricula in idsAnexosDaMatricula) {
                if (idsAnexosDaProposta.Add(idAnexoDaMatricula)) {
                    _context.PropostaAnexos.Add(
                        new PropostaAnexo {
                            IdProposta = proposta.Id,
                            IdAnexo = idAnexoDaMatricula
                        });
                }
            }
            await _context.SaveChangesAsync();
        }
    }
}

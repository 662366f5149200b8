/*
 * Stamps a batch of attachment opinions for a digital dossier with the acting user and one shared
 * time, upserts each one and commits them all in a single save.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.Context;
using System.Data.Entity.Migrations;

namespace ParceiroRural.Domain.Dossies
{
    internal sealed class SalvadorDeParecerDoAnexoDoDossieDigital : ISalvadorDeParecerDoAnexoDoDossieDigital
    {
        private readonly IParceiroRuralContext _context;

        public SalvadorDeParecerDoAnexoDoDossieDigital(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Salvar(IEnumerable<ParecerDoAnexoDoDossie> pareceresAnexoDoDossie, int idUsuario)
        {
            // Read once before the loop so every opinion in the batch carries the same Data.
            var data = DateTime.Now;

            foreach (var parecerAnexoDoDossie in pareceresAnexoDoDossie)
            {
                parecerAnexoDoDossie.IdColaborador = idUsuario;
                parecerAnexoDoDossie.Data = data;
                // AddOrUpdate matches on the entity key, so opinions whose key already exists are
                // updated and the rest are inserted.
                _context.PareceresDoAnexoDoDossie.AddOrUpdate(parecerAnexoDoDossie);
            }

            _context.SaveChanges();
        }
    }
}

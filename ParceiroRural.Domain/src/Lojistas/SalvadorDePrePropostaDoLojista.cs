/*
 * Creates or updates a retailer pre-proposal and records the acting user's Parecer text alongside
 * it, both in one transaction. Iniciar fixes the user and whether the record is new (Id 0).
 * SalvarProposta must save the row before SalvarParecer, which looks the row up by its Id.
 */
using ParceiroRural.Domain.Context;
using System;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;

namespace ParceiroRural.Domain.Lojistas
{
    internal sealed class SalvadorDePrePropostaDoLojista : ISalvadorDePrePropostaDoLojista
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Taken at construction, so a new pre-proposal and a new opinion saved by one instance
        /// share this timestamp.
        /// </summary>
        private readonly DateTime _data;

        private PrePropostaDoLojista _prePropostaDoLojista;
        private int _idUsuario;
        private bool _ehNovo;

        public SalvadorDePrePropostaDoLojista(IParceiroRuralContext context)
        {
            _context = context;
            _data = DateTime.Now;
        }

        public void Salvar(PrePropostaDoLojista prePropostaDoLojista, int idUsuario)
        {
            Iniciar(prePropostaDoLojista, idUsuario);

            using (var scope = new TransactionScope())
            {
                SalvarProposta();
                SalvarParecer();

                scope.Complete();
            }
        }

        private void Iniciar(PrePropostaDoLojista prePropostaDoLojista, int idUsuario)
        {
            _idUsuario = idUsuario;
            _prePropostaDoLojista = prePropostaDoLojista;
            _ehNovo = prePropostaDoLojista.Id == 0;
        }

        private void SalvarProposta()
        {
            // Only new records get the creator, date and initial Filial status. An update keeps
            // whatever values the caller set.
            if (_ehNovo)
            {
                _prePropostaDoLojista.IdLojista = _idUsuario;
                _prePropostaDoLojista.Data = _data;
                _prePropostaDoLojista.Status = Enums.StatusDaPrePropostaDoLojista.Filial;
            }

            _context.PrePropostasDoLojista.AddOrUpdate(_prePropostaDoLojista);
            _context.SaveChanges();
        }

        private void SalvarParecer()
        {
            // The latest opinion is the one with the highest Id among the pre-proposal's
            // Pareceres.
            var ultimoParecerDaPrePropostaDoLojista = _context.PrePropostasDoLojista
                .First(q => q.Id == _prePropostaDoLojista.Id).Pareceres.OrderByDescending(q => q.Id)
                .FirstOrDefault();

            // A new opinion row is added when none exists or when the last one came from another
            // user. Otherwise that user's last opinion is overwritten. For example, if user 5
            // wrote the last opinion, a save by user 5 replaces its text, while a save by user 8
            // adds a row.
            if (ultimoParecerDaPrePropostaDoLojista == null || ultimoParecerDaPrePropostaDoLojista.IdUsuario != _idUsuario)
            {
                _context.PareceresDoLojista.Add(new ParecerDoLojista
                {
                    IdPrePropostaDoLojista = _prePropostaDoLojista.Id,
                    IdUsuario = _idUsuario,
                    Data = _data,
                    Parecer = _prePropostaDoLojista.Parecer
                });
            }
            else if (ultimoParecerDaPrePropostaDoLojista.IdUsuario == _idUsuario)
            {
                ultimoParecerDaPrePropostaDoLojista.Parecer = _prePropostaDoLojista.Parecer;
            }

            _context.SaveChanges();
        }
    }
}

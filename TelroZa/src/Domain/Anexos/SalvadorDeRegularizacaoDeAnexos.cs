/*
 * Saves a batch of attachments for a proposal as replacements of earlier ones, then rewires the
 * data around them. Salvar keeps the proposal id, the proposal and the list in fields and runs
 * fixed steps, each ending in its own SubmitChanges. New rows are saved and the ids they replace
 * go into _referencias. The replaced rows and their children are pointed at the new rows, and each
 * replaced row's latest link moves to its replacement. Matching pending required-attachment
 * records are then stamped and linked, and files are uploaded after the scope completes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using DraleVel.Enumeradores;
using TelroZa.Context;
using PrivatraUtil3.Linq;
using System;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Helpers;
using TelroZa.Helpers;
using TelroZa.Components;

namespace TelroZa.Domain.Anexos
{
    public sealed partial class SalvadorDeRegularizacaoDeAnexos
    {
        private readonly ParceiroRuralDataContext _context;
        /// <summary>
        /// Taken once at construction, so every pending record stamped by one instance gets the
        /// same time, even across several Salvar calls.
        /// </summary>
        private readonly DateTime _dataAtual;
        /// <summary>
        /// Maps the id of a replaced attachment to the new attachment replacing it; rebuilt on each
        /// Salvar call and read by the later steps.
        /// </summary>
        private Dictionary<int, Anexo> _referencias;
        private List<Anexo> _anexos;
        private int _idProposta;
        private Proposta _proposta;

        public SalvadorDeRegularizacaoDeAnexos(ParceiroRuralDataContext context)
        {
            _context = context;
            _dataAtual = DateTime.Now;
        }

        public async Task Salvar(int idProposta, List<Anexo> anexos)
        {
            _idProposta = idProposta;
            _proposta = _context.Propostas.Find(_idProposta);
            _anexos = anexos;

            _referencias = new Dictionary<int, Anexo>(_anexos.Count);

            // Suppress runs the steps outside any ambient transaction, so each SubmitChanges below
            // stands on its own instead of joining a caller's transaction.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Order matters: the later steps read the keys this step puts in _referencias and
                // the ids the new rows hold after its submit.
                SalvarAnexos();

                AtualizarAnexos();

                AtualizarEstruturasDeAnexos();

                SalvarAnexosComPendenciasDeAnexosNecessarios();

                AtualizarStatus();

                scope.Complete();
            }

            // If any database step throws, this line is never reached and no file is uploaded.
            await ArquivoDeReferenciaHelper.UploadAsync(_anexos.Select(q => q.Arquivo));
        }

        private void SalvarAnexos()
        {
            foreach (var anexo in _anexos)
            {
                // An incoming IdAnexo names the older attachment this one replaces; it is moved
                // into the map and cleared so the new row is saved without it. Two items naming
                // the same IdAnexo make Dictionary.Add throw.
                if (anexo.IdAnexo.HasValue)
                {
                    _referencias.Add(anexo.IdAnexo.Value, anexo);
                    anexo.IdAnexo = null;
                }

                _context.Save(anexo);
            }

            _context.SubmitChanges();
        }

        private void AtualizarAnexos()
        {
            // Points each replaced row, and every attachment already hanging off it, at the new
            // row so the chain ends at the newest one; with an empty map nothing matches.
            foreach (var anexo in _context.Anexos.Where(q => _referencias.Keys.Contains(q.Id)))
            {
                var referencia = _referencias[anexo.Id];
                anexo.IdAnexo = referencia.Id;

                foreach (var item in anexo.Anexos)
                {
                    item.IdAnexo = referencia.Id;
                }
            }

            _context.SubmitChanges();
        }

        private void AtualizarEstruturasDeAnexos()
        {
            foreach (var anexo in _context.Anexos.Where(q => _referencias.Keys.Contains(q.Id)))
            {
                // Prefers the last proposal link, then the last technical-analysis link, then the
                // last resale link; only the first one found is moved.
                var associacaoDeAnexo = anexo.PropostaAnexos.LastOrDefault()
                    as TelroZa.Context.Interfaces.IAssociacaoAnexo
                    ?? (TelroZa.Context.Interfaces.IAssociacaoAnexo)anexo.AnaliseTecnicaAnexos.LastOrDefault()
                    ?? anexo.RevendaAnexos.LastOrDefault();

                // When the replaced row has no link of any kind, the null-conditional skips the
                // update.
                associacaoDeAnexo?.SetIdAnexo(_referencias[anexo.Id].Id);

                AssociacaoAnexoHelper.SalvarAssociacaoAnexo(_context, associacaoDeAnexo);

            }

            _context.SubmitChanges();
        }

        private void SalvarAnexosComPendenciasDeAnexosNecessarios()
        {
            // Only this proposal's pending records whose required-attachment id appears in the
            // batch are touched; with none, the method returns early.
            var idsAnexosNecessarios = _anexos.Select(q => q.IdAnexoNecessario).Distinct();
            var pendenciasDoAtiva = _context.PendenciaDeAnexoNecessarios
                .Where(q => q.IdProposta == _idProposta && idsAnexosNecessarios.Contains(q.IdAnexoNecessario));
            if(!pendenciasDoAtiva.Any())
                return;
            
            var revenda = _context.Revendas.FirstOrDefault(q => q.IdProposta == _idProposta);

            // Adds a resale link only when the proposal has a resale; otherwise it does nothing.
            void SalvarEmRevenda(Anexo anexo)
            {
                if (revenda == null)
                {
                    return;
                }
                var revendaAnexo = new RevendaAnexo
                {
                    IdRevenda = revenda.Id,
                    IdAnexo = anexo.Id,

                };

                _context.RevendaAnexos.InsertOnSubmit(revendaAnexo);
            }

            foreach (var pendenciaDeAnexoNecessario in pendenciasDoAtiva)
            {
                pendenciaDeAnexoNecessario.DataAnexado = _dataAtual;

                // When several attachments share a required-attachment id, the first one in the
                // list is linked.
                var anexo = _anexos.First(q => q.IdAnexoNecessario == pendenciaDeAnexoNecessario.IdAnexoNecessario);

                SalvarEmRevenda(anexo);
                SalvarEmOutroTipo(anexo, pendenciaDeAnexoNecessario);
            }

            _context.SubmitChanges();
        }
        
        private void SalvarEmOutroTipo(Anexo anexo, PendenciaDeAnexoNecessario pendencia)
        {
            var localUsoAnexo = pendencia.AnexoNecessario.LocalUsoAnexo;

            // Without a technical analysis, the attachment is linked to the proposal whatever
            // place of use is configured.
            if (_proposta.AnaliseTecnica == null)
            {
                localUsoAnexo = LocalUsoAnexo.Proposta;
            }

            switch (localUsoAnexo)
            {
                case LocalUsoAnexo.Proposta:
                case LocalUsoAnexo.Garantia:
                    var propostaAnexo = new PropostaAnexo
                    {
                        IdProposta = _idProposta,
                        IdAnexo = anexo.Id
                    };
                    _context.PropostaAnexos.InsertOnSubmit(propostaAnexo);
                    break;
                case LocalUsoAnexo.AnaliseTecnica:
                    var analiseTecnicaAnexo = new AnaliseTecnicaAnexo
                    {
                        IdAnaliseTecnica = _idProposta,
                        IdAnexo = anexo.Id
                    };
                    _context.AnaliseTecnicaAnexos.InsertOnSubmit(analiseTecnicaAnexo);
                    break;
            }

            // A place of use matching no case inserts nothing, but this submit still saves the
            // DataAnexado change and any resale link queued by the caller.
            _context.SubmitChanges();
        }
    }
}

/*
 * Saves a batch of attachments for one proposal inside a single transaction, then uploads their
 * files. SalvarAsync loads the proposal and normalises each attachment. For each attachment,
 * Iniciar moves its child collections (history, reviews, creator answers) into instance fields and
 * empties them before the attachment row is saved. A new attachment is then linked to the record
 * chosen by its required attachment's place of use, or to the proposal's associate attachments.
 * After that, the saved reviews and creator answers are written. Because proposal, user and
 * per-attachment state live in fields, every helper depends on SalvarAsync and Iniciar having set
 * them first.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Proagros;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.PreFormalisticasBndes;

namespace ParceiroRural.Domain.Anexos
{
    internal sealed class SalvadorDeAnexos : ISalvadorDeAnexos
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeKit _salvadorDeKit;
        /// <summary>
        /// Taken once in the constructor, so every creation date and review date written by this
        /// instance carries the same timestamp.
        /// </summary>
        private readonly DateTime _hoje;
        private int _idUsuario;
        private int _idProposta;
        /// <summary>
        /// Set by Iniciar from the Id before saving. It keeps its value after SaveChangesAsync
        /// assigns an Id, which is why the later checks in the loop still see the attachment as
        /// new.
        /// </summary>
        private bool _ehNovo;
        /// <summary>
        /// These four lists hold the current attachment's child items that Iniciar copied out. Each
        /// attachment in the loop overwrites them.
        /// </summary>
        private List<Anexo> _historicoDeAnexos;
        private List<ParecerDoAnexoDoRecursoLiberado> _pareceresDoAnexoDoRecursoLiberado;
        private List<ParecerDoAnexoDoDossie> _pareceresDoAnexoDoDossie;
        private List<RespostaDoCriador> _respostasDoCriador;
        private Proposta _proposta;

        public SalvadorDeAnexos(IParceiroRuralContext context, ISalvadorDeKit salvadorDeKit)
        {
            _context = context;
            _salvadorDeKit = salvadorDeKit;
            _hoje = DateTime.Now;
        }

        /// <summary>
        /// Saves every attachment for one proposal and user. First throws if no proposal has the
        /// given id.
        /// </summary>
        public async Task SalvarAsync(Anexo[] anexos, int idProposta,int idUsuario)
        {
            _idProposta = idProposta;
            _proposta = _context.Propostas.First(q => q.Id == idProposta);
            
            foreach (var a in anexos)
            {
                // The associate is copied from the proposal onto every attachment before any other
                // step reads it.
                a.IdAssociado = _proposta.IdAssociado;
                
                // A PDF whose name lacks a .pdf extension is renamed. For example, "laudo.jpg"
                // becomes "laudo.pdf", "laudo" becomes "laudo.pdf", and "laudo.PDF" is kept
                // because the comparison ignores case.
                if (a.ContentType == "application/pdf" && !string.Equals(Path.GetExtension(a.NomeArquivo), ".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    a.NomeArquivo = Path.ChangeExtension(a.NomeArquivo, ".pdf");
                }
            }

            // Runs after the renaming, so a PDF sent as "a.jpg" collides with another sent as
            // "a.pdf". Names are not trimmed yet, so " a.pdf" and "a.pdf" count as different.
            VerificarDuplicidadeNosAnexos(anexos);

            _idUsuario = idUsuario;

            var idsAnexosNecessarios = anexos.Select(q => q.IdAnexoNecessario).Distinct().ToArray();

            // Loaded once for the whole batch. An attachment whose IdAnexoNecessario has no row
            // here gets null and is later treated as an associate attachment.
            var anexosNecessarios = _context.AnexosNecessarios.Where(q => idsAnexosNecessarios.Contains(q.Id)).ToList();

            // Async flow keeps the ambient transaction across the awaits below. If anything throws
            // before Complete, every write made for the batch is rolled back.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                foreach (var anexo in anexos)
                {
                    // Must run first: it sets _ehNovo and empties the navigation collections, so
                    // saving the attachment does not also write those children through them.
                    Iniciar(anexo);

                    var anexoNecessario = anexosNecessarios.FirstOrDefault(q => q.Id == anexo.IdAnexoNecessario);

                    if (_ehNovo)
                    {
                        anexo.DataCriacao = _hoje;
                    }
                    
                    // An existing attachment sent without a file only changes its name and due
                    // date on the tracked row. Every other case goes through AddOrUpdate, which
                    // inserts or overwrites the row.
                    if (!_ehNovo && anexo.Arquivo == null)
                    {
                        var anexoSalvo = _context.Anexos.FirstOrDefault(q => q.Id == anexo.Id);
                        
                        if (anexoSalvo == null)
                        {  
                            throw new Exception("Ouve um erro ao salvar o anexo " + anexo.NomeArquivo);
                        }
                        
                        anexoSalvo.NomeArquivo = anexo.NomeArquivo;
                        anexoSalvo.DataVencimento = anexo.DataVencimento;
                    }
                    else
                    {
                        _context.Anexos.AddOrUpdate(anexo);
                    }

                    // Saved before linking because the link rows below need anexo.Id, which the
                    // database assigns to new attachments.
                    await _context.SaveChangesAsync();

                    // Only new attachments get links. Edited ones keep the links they already
                    // have.
                    if (_ehNovo)
                    {
                        if (anexoNecessario != null)
                        {
                            await SalvarPorLocalDeUso(anexoNecessario.LocalUso, anexo);
                        }
                        else
                        {
                            SalvarAnexoDoAssociado(anexo);
                        }
                    }

                    // These run for every attachment, new or edited.
                    AtualizarPareceres();
                    AtualizarRespostasDoCriador(anexo);
                }

                scope.Complete();
            }

            // Runs only after the transaction has committed, so a failed upload leaves the rows
            // saved. The sequence has one entry per attachment, and the entry is null where no
            // file was sent.
            await ArquivoDeReferenciaHelper.UploadAsync(anexos.Select(q => q.Arquivo));
        }

        /// <summary>
        /// Writes only reviews that already exist (Id above zero). A new review is saved solely by
        /// AdicionarDossieBndes.
        /// </summary>
        private void AtualizarPareceres()
        {
            var pareceresAtualizados = _pareceresDoAnexoDoRecursoLiberado.Where(q => q.Id > 0);

            foreach (var parecer in pareceresAtualizados)
            {
                _context.PareceresDoAnexoDoRecursoLiberado.AddOrUpdate(parecer);
            }

            _context.SaveChanges();
        }

        /// <summary>
        /// Prepares one attachment for saving. Trim throws if NomeArquivo is null.
        /// </summary>
        private void Iniciar(Anexo anexo)
        {
            _ehNovo = anexo.Id == 0;

            anexo.NomeArquivo = anexo.NomeArquivo.Trim();

            _historicoDeAnexos = anexo.HistoricoDeAnexos.ToList();
            anexo.HistoricoDeAnexos.Clear();

            _pareceresDoAnexoDoRecursoLiberado = anexo.PareceresDoAnexoDoRecursoLiberado.ToList();
            anexo.PareceresDoAnexoDoRecursoLiberado.Clear();

            _pareceresDoAnexoDoDossie = anexo.PareceresDoAnexoDoDossie.ToList();
            anexo.PareceresDoAnexoDoDossie.Clear();

            _respostasDoCriador = anexo.RespostasDoCriador.ToList();
            anexo.RespostasDoCriador.Clear();
        }

        /// <summary>
        /// Used when no required-attachment row matched. The attachment joins the proposal's
        /// associate list and is saved at once.
        /// </summary>
        private void SalvarAnexoDoAssociado(Anexo anexo)
        {
            _proposta.AnexosDoAssociado.Add(anexo);
            _context.SaveChanges();
        }

        /// <summary>
        /// Chooses the link to create from the place of use. Any value not listed creates no link,
        /// but the final SaveChangesAsync still runs.
        /// </summary>
        private async Task SalvarPorLocalDeUso(LocalDeUso localDeUso, Anexo anexo)
        {
            switch (localDeUso)
            {
                case LocalDeUso.Proposta:
                case LocalDeUso.Garantia:
                    AdicionarAnexoDaProposta(anexo);
                    break;
                case LocalDeUso.AnaliseTecnica:
                    // While the proposal is being edited, technical-analysis attachments are
                    // linked to the proposal itself.
                    if (_proposta.EstaEmEdicao())
                    {
                        AdicionarAnexoDaProposta(anexo);
                    }
                    else
                    {
                        AdicionarAnaliseTecnica(anexo);
                    }
                    break;
                case LocalDeUso.CelulaDigitacao:
                    AdicionarCelulaDeDigitacao(anexo);
                    break;
                case LocalDeUso.Kit:
                    await AdicionarKit(anexo);
                    break;
                case LocalDeUso.DossieBndes:
                    AdicionarDossieBndes(anexo);
                    break;
                case LocalDeUso.Dossie:
                    AdicionarDossie(anexo);
                    break;
                case LocalDeUso.EntregaAnexosSolicitacaoProagroAreaTecnica:
                case LocalDeUso.EntregaAnexosSolicitacaoProagroSureg:
                case LocalDeUso.ProagroLaudoAssinado:
                case LocalDeUso.Sumula:
                case LocalDeUso.ReenvioSumula:
                case LocalDeUso.TermoDeDesistencia:
                case LocalDeUso.TermoDeDesistenciaAssinado:
                case LocalDeUso.JulgamentoDaCer:
                    AdicionarAnexoDoProagro(anexo, localDeUso);
                    break;
                case LocalDeUso.DesistenciaDoProagro:
                    AdicionarAnexoDeDesistenciaDoProagro(anexo);
                    break;
                case LocalDeUso.DocumentoParaFormalizacao:
                    AdicionarAnexoDoDocumentoParaFormalizacao(anexo);
                    break;
                case LocalDeUso.KitAdicional:
                    await AdicionarKitAdicional(anexo);
                    break;
            }

            await _context.SaveChangesAsync();
        }

        private void AdicionarAnexoDaProposta(Anexo anexo)
        {
            _context.PropostaAnexos.AddOrUpdate(new PropostaAnexo
            {
                IdProposta = _idProposta,
                IdAnexo = anexo.Id
            });
        }

        private void AdicionarAnexoDoDocumentoParaFormalizacao(Anexo anexo)
        {
            // Uses Add rather than AddOrUpdate. The proposal id is stored as the pre-formalisation
            // id.
            _context.DocumentosDaFormalizacaoAnexo.Add(new DocumentoDaFormalizacaoAnexo
            {
                IdAnexo = anexo.Id,
                IdPreFormalisticaBndes = _idProposta,
                IdUsuarioQueAnexou = _idUsuario
            });
        }

        private void AdicionarAnexoDoProagro(Anexo anexo, LocalDeUso localDeUso)
        {
            var seguro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == _idProposta);

            // Without insurance for the proposal, the attachment is left with no insurance link.
            if (seguro == null)
            {
                return;
            }

            var versao = _context.HistoricosDoSeguroProagro.Where(q => q.IdSeguroProagro == _proposta.Id)
                .ProximaVersao(TabelaDoSeguroProagro.SeguroProagro);

            _context.AnexosDoSeguroProagro.AddOrUpdate(new AnexoDoSeguroProagro
            {
                IdAnexo = anexo.Id,
                IdSeguroProagro = seguro.IdProposta,
                LocalDeUso = localDeUso,
                Versao = versao,
            });
        }

        private void AdicionarAnexoDeDesistenciaDoProagro(Anexo anexo)
        {
            // When no Proagro exists for the proposal, no withdrawal link is added.
            var proagro = _context.Proagros.FirstOrDefault(q => q.IdProposta == _idProposta);

            if (proagro == null)
            {
                return;
            }

            _context.ProagrosSolicitacaoDesistenciaAnexo.AddOrUpdate(new ProagroSolicitacaoDesistenciaAnexo
            {
                IdAnexo = anexo.Id,
                IdProagroSolicitacaoDesistencia = proagro.IdProposta
            });
        }

        /// <summary>
        /// The proposal id serves as the technical-analysis id. The kit and data-entry links below
        /// do the same.
        /// </summary>
        private void AdicionarAnaliseTecnica(Anexo anexo)
        {
            _context.AnalisesTecnicasAnexo.AddOrUpdate(new AnaliseTecnicaAnexo
            {
                IdAnexo = anexo.Id,
                IdAnaliseTecnica = _idProposta
            });
        }

        private async Task AdicionarKit(Anexo anexo)
        {
            // The kit is saved through the kit saver before its link is added.
            await _salvadorDeKit.Salvar(_idProposta, _idUsuario);

            _context.KitsAnexo.AddOrUpdate(new KitAnexo
            {
                IdAnexo = anexo.Id,
                IdKit = _idProposta
            });
        }

        private void AdicionarCelulaDeDigitacao(Anexo anexo)
        {
            var analiseCelulaDigitacao =
                _context.AnalisesCelulaDigitacao.FirstOrDefault(q => q.IdProposta == _idProposta);

            // On first use, the data-entry analysis row is created and saved at once, so it exists
            // before the link that points to it by proposal id.
            if (analiseCelulaDigitacao == null)
            {
                _context.AnalisesCelulaDigitacao.Add(new AnaliseCelulaDigitacao
                {
                    IdProposta = _idProposta,
                    IdColaborador = _idUsuario,
                    DataCriacao = _hoje
                });

                _context.SaveChanges();
            }

            _context.AnalisesCelulaDigitacaoAnexo.AddOrUpdate(new AnaliseCelulaDigitacaoAnexo
            {
                IdAnexo = anexo.Id,
                IdAnaliseCelulaDigitacao = _idProposta
            });
        }

        private void AdicionarDossieBndes(Anexo anexo)
        {
            // Only the first new review (Id 0) is completed and saved. Any further new reviews in
            // the list are left unsaved.
            var parecer = _pareceresDoAnexoDoRecursoLiberado.FirstOrDefault(q => q.Id == 0);

            if (parecer != null)
            {
                parecer.IdAnexo = anexo.Id;
                parecer.IdRecursoLiberado = _idProposta;
                parecer.IdColaborador = _idUsuario;
                parecer.Data = _hoje;

                _context.PareceresDoAnexoDoRecursoLiberado.AddOrUpdate(parecer);
                _context.SaveChanges();
            }

            AdicionarHistoricoDeAnexo(anexo);
        }

        private void AdicionarDossie(Anexo anexo)
        {
            var parecer = _pareceresDoAnexoDoDossie.FirstOrDefault(q => q.Id == 0);

            if (parecer != null)
            {
                parecer.IdAnexo = anexo.Id;
                parecer.IdProposta = _idProposta;
                parecer.IdColaborador = _idUsuario;
                parecer.Data = _hoje;

                _context.PareceresDoAnexoDoDossie.AddOrUpdate(parecer);
                _context.SaveChanges();
            }

            AdicionarHistoricoDeAnexo(anexo);
        }

        /// <summary>
        /// Re-points history at the new attachment. With history ids [5], rows 5 and 9 (whose
        /// IdAnexo is 5) both get IdAnexo set to the new id, for example 12.
        /// </summary>
        private void AdicionarHistoricoDeAnexo(Anexo anexo)
        {
            if (!_historicoDeAnexos.Any())
            {
                return;
            }

            var ids = _historicoDeAnexos.Select(q => q.Id).ToList();
            var historicoDeAnexos = _context.Anexos.Where(q => ids.Contains(q.Id) || q.IdAnexo != null && ids.Contains(q.IdAnexo.Value));

            foreach (var historicoDeAnexo in historicoDeAnexos)
            {
                historicoDeAnexo.IdAnexo = anexo.Id;
            }

            _context.SaveChanges();
        }

        private void VerificarDuplicidadeNosAnexos(Anexo[] anexos)
        {
            // Duplicate names are rejected only for proposals being edited outside the new flow.
            if (!_proposta.EstaEmEdicao() || _proposta.FluxoNovo)
            {
                return;
            }

            // Grouping compares names exactly, so "a.pdf" and "A.pdf" are not duplicates.
            var duplicados = anexos.GroupBy(a => a.NomeArquivo)
                .Where(q => q.Count() > 1)
                .Select(q => q.Key)
                .ToList();

            if (!duplicados.Any())
            {
                return;
            }

            var nomesArquivos = string.Join(", ", duplicados);

            // The error lists each repeated name once, for example "x.pdf, y.pdf".
            throw new Exception($"Os seguintes anexos foram enviados mais de uma vez: {nomesArquivos}");
        }

        private async Task AdicionarKitAdicional(Anexo anexo)
        {
            await _salvadorDeKit.Salvar(_idProposta, _idUsuario);

            _context.KitsAnexo.AddOrUpdate(new KitAnexo
            {
                IdAnexo = anexo.Id,
                IdKit = _idProposta,
            });

            // Runs after the link is added and before SalvarPorLocalDeUso saves it.
            _salvadorDeKit.AtualizarStatusDaPropostaParaKitAdicionalCasoExistaAnexosAdicionais(_idProposta, anexo);
        }

        /// <summary>
        /// Replaces the stored creator answers for this proposal and attachment. If none were sent,
        /// the existing ones are kept.
        /// </summary>
        private void AtualizarRespostasDoCriador(Anexo anexo)
        {
            if (_respostasDoCriador == null || !_respostasDoCriador.Any())
            {
                return;
            }

            var respostasDoAnexoQueSeraoExcluidos = _context.RespostasDoCriador.Where(q => q.IdProposta == _idProposta && q.IdAnexo == anexo.Id).ToList();
            _context.RespostasDoCriador.RemoveRange(respostasDoAnexoQueSeraoExcluidos);

            _context.SaveChanges();

            // Answers with an empty description or the text "false" are dropped. From ["sim", "",
            // "false"], only "sim" is saved again.
            var respostasDoCriador = _respostasDoCriador.Where(resposta =>
                !string.IsNullOrEmpty(resposta.Descricao) && resposta.Descricao != "false");

            foreach (var item in respostasDoCriador)
            {
                item.IdAnexo = anexo.Id;
                _context.RespostasDoCriador.AddOrUpdate(item);
            }

            _context.SaveChanges();
        }
    }
}

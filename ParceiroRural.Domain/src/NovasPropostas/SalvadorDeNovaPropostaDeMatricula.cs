/*
 * Saves a land-registry record (matrícula) and its attachments for a proposal, given one request
 * and the user making it. SalvarAsync first copies the request into instance fields and rejects
 * attachments that lack a required due date. It then runs six steps inside one ambient
 * transaction, each ending in its own SaveChangesAsync. Earlier steps fill state that later steps
 * read: the request-to-entity attachment map and the saved matrícula with its Id. The order of the
 * calls must therefore be kept. Because that state lives in fields, each instance handles one
 * request at a time.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosDaMatricula;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels.NovasPropostas;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;

namespace ParceiroRural.Domain.NovasPropostas
{
    public class SalvadorDeNovaPropostaDeMatricula : ISalvadorDeNovaPropostaDeMatricula
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeAnexos _salvadorDeAnexo;
        private NovaPropostaRequest.MatriculaRequest _request;
        /// <summary>
        /// Maps each request attachment object to its Anexo entity. It is filled by ProcessarAnexo
        /// for uploaded files and by SalvarAnexosDoRepositorioAsync for repository files, then read
        /// by later steps.
        /// </summary>
        private Dictionary<NovaPropostaRequest.AnexoRequest, Anexo> _dicionarioDeReferenciaDeAnexos;
        private int _idProposta;
        private int _idUsuario;
        /// <summary>
        /// Set once when the instance is built, so a new matrícula's DataCriacao is the
        /// construction time, not the call time.
        /// </summary>
        private readonly DateTime _hoje = DateTime.Now;
        /// <summary>
        /// Loaded or created by SalvarMatriculaAsync; the steps after it read its Id.
        /// </summary>
        private Matricula _matricula;

        public SalvadorDeNovaPropostaDeMatricula(IParceiroRuralContext context, ISalvadorDeAnexos salvadorDeAnexo)
        {
            _context = context;
            _salvadorDeAnexo = salvadorDeAnexo;
        }

        public async Task SalvarAsync(NovaPropostaRequest.MatriculaRequest request, int idUsuario)
        {
            // Must run first, because validation and every later step read the fields it sets.
            Iniciar(request, idUsuario);
            ValidarAnexos();

            // TransactionScopeAsyncFlowOption.Enabled lets the ambient transaction follow the
            // awaits. The SaveChangesAsync calls made inside are committed only if Complete is
            // reached; an exception in any step disposes the scope and rolls them back.
            using (TransactionScope scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                await SalvarAnexosAsync();
                await SalvarAnexosDoRepositorioAsync();
                await SalvarMatriculaAsync();
                await SalvarAnexosDaMatriculaAsync();
                await VincularPropostaAnexoAsync();
                await SalvarMatriculaNaPropostaAsync();

                scope.Complete();
            }
        }

        private void ValidarAnexos()
        {
            // Six types need a due date. ReciboDoCar and DemonstrativoDoCar are not among them.
            TipoDeAnexoNecessario[] tiposDeAnexoNecessarioComVencimentoObrigatorio = new TipoDeAnexoNecessario[] {
                TipoDeAnexoNecessario.Matricula,
                TipoDeAnexoNecessario.ItrNirf,
                TipoDeAnexoNecessario.Anuencia,
                TipoDeAnexoNecessario.DispensaDoEstado,
                TipoDeAnexoNecessario.Ccir,TipoDeAnexoNecessario.LaudoDeAvaliacao
            };

            List<string> mensagens = new List<string>();

            // Despite the variable name, this selects the attachments whose type is in the list
            // above, that is, the ones that must have a due date.
            var anexosSemVencimentoObrigatorio = _request.Anexos
                .Where(q => tiposDeAnexoNecessarioComVencimentoObrigatorio.Contains(q.Arquivo.TipoDeAnexoNecessario));

            foreach (var anexo in anexosSemVencimentoObrigatorio)
            {
                if (anexo.DataDeVencimento == null)
                {
                    mensagens.Add($"O anexo {anexo.Arquivo.NomeArquivo} está sem data de vencimento");
                }
            }

            if (mensagens.Any())
            {
                // All missing dates are reported together in one exception, one file name per
                // line, so nothing is saved.
                throw new Exception(string.Join(Environment.NewLine, mensagens));
            }
        }

        private void Iniciar(NovaPropostaRequest.MatriculaRequest request, int idUsuario)
        {
            // Recreated on every call, so entries from an earlier request on the same instance do
            // not remain.
            _dicionarioDeReferenciaDeAnexos = new Dictionary<NovaPropostaRequest.AnexoRequest, Anexo>();
            _request = request;
            _idUsuario = idUsuario;
            _idProposta = request.IdProposta;
        }

        private async Task SalvarAnexosAsync()
        {
            TipoDeAnexoNecessario[] tiposDeAnexoNecessario = new TipoDeAnexoNecessario[] {
                TipoDeAnexoNecessario.Matricula,
                TipoDeAnexoNecessario.ReciboDoCar,
                TipoDeAnexoNecessario.DemonstrativoDoCar,
                TipoDeAnexoNecessario.ItrNirf,
                TipoDeAnexoNecessario.Anuencia,
                TipoDeAnexoNecessario.DispensaDoEstado,
                TipoDeAnexoNecessario.Ccir,
                TipoDeAnexoNecessario.LaudoDeAvaliacao
            };

            // Only uploaded files pass this filter. A null Arquivo gives null, which is not equal
            // to false, so it is skipped. ProcessarAnexo both converts each file and records it in
            // the map.
            Anexo[] anexos = _request.Anexos
                .Where(q => q.Arquivo?.EhDoRepositorio == false)
                .Select(ProcessarAnexo)
                .ToArray();

            // Existing links are looked up by the request's Id, not by _matricula, which has not
            // been loaded yet.
            int[] idsDoAnexosDaMatricula = await _context.AnexosDaMatricula
                .Where(q => q.IdMatricula == _request.Id)
                .Select(q => q.IdAnexo)
                .ToArrayAsync();

            // Keeps the proposal's links whose attachment has one of the eight types and already
            // belongs to the matrícula. Only these links take part in the removal and update
            // below.
            List<PropostaAnexo> propostasAnexosDoBanco = await _context.PropostaAnexos
                .Include(q => q.Anexo.AnexoNecessario)
                .Where(q =>
                    q.IdProposta == _idProposta
                    && q.Anexo.AnexoNecessario.Tipo != null
                    && tiposDeAnexoNecessario.Contains(q.Anexo.AnexoNecessario.Tipo.Value)
                    && idsDoAnexosDaMatricula.Contains(q.IdAnexo)
                )
                .ToListAsync();

            int[] idsDoBanco = propostasAnexosDoBanco.Select(q => q.IdAnexo).ToArray();
            int[] idsAtuais = anexos.Where(q => q.Id > 0).Select(q => q.Id).ToArray();

            // Example: links in the database for attachments 5 and 7, request with Ids 7 and 0.
            // Attachment 5 is unlinked, 7 is updated and the Id 0 file is added. A positive Id
            // that is not in the database is neither updated nor added here.
            int[] idsARemover = idsDoBanco.Except(idsAtuais).ToArray();
            var idsAAtualizar = idsDoBanco.Where(q => idsAtuais.Contains(q)).ToList();

            if (idsARemover.Length > 0)
            {
                // Only the PropostaAnexo link is removed; the Anexo row itself is not deleted
                // here.
                _context.PropostaAnexos.RemoveRange(propostasAnexosDoBanco.Where(q => idsARemover.Contains(q.IdAnexo)));
                await _context.SaveChangesAsync();
            }

            //Atualiza a DATA DE VENCIMENTO do anexo dos existentes
            var anexosAAtualizar = anexos
                .Where(q => idsAAtualizar.Contains(q.Id))
                .ToList();

            var anexosDoBancoDaProposta = propostasAnexosDoBanco.Select(q => q.Anexo)
                .Where(q => q != null)
                .ToList();

            foreach (var anexo in anexosAAtualizar)
            {
                var anexoNoBanco = anexosDoBancoDaProposta.FirstOrDefault(q => q.Id == anexo.Id);

                if (anexoNoBanco != null)
                {
                    // These changes go to tracked entities and are saved by the SaveChangesAsync
                    // at the end of the method.
                    anexoNoBanco.NomeArquivo = anexo.NomeArquivo;
                    anexoNoBanco.DataEmissao = anexo.DataEmissao;
                    anexoNoBanco.DataVencimento = anexo.DataVencimento;
                }
            }

            Anexo[] anexosAAdicionar = anexos.Where(q => q.Id == 0).ToArray();
            if (anexosAAdicionar.Length > 0)
            {
                // New files go to the shared saver together with the proposal and user ids.
                await _salvadorDeAnexo.SalvarAsync(anexosAAdicionar, _idProposta, _idUsuario);
            }

            await _context.SaveChangesAsync();
        }

        private async Task SalvarAnexosDoRepositorioAsync()
        {
            var anexosDoRepositorio = _request.Anexos.Where(q => q.Arquivo.EhDoRepositorio).ToArray();
            int?[] idsDosAnexos = anexosDoRepositorio.Select(q => q.Id).ToArray();

            // Repository files already exist, so they are loaded by Id instead of being converted
            // from the request.
            var anexosDoBanco = await _context.Anexos
                .Where(q => idsDosAnexos.Contains(q.Id))
                .ToArrayAsync();

            foreach (var anexo in anexosDoRepositorio)
            {
                var anexoDoBanco = anexosDoBanco.FirstOrDefault(q => q.Id == anexo.Id);

                if (anexoDoBanco != null)
                {
                    // A repository Id with no matching row gets no map entry. The map lookups in
                    // later steps then throw, and the transaction is not completed. Uploaded and
                    // repository files are filtered apart, so Add never sees the same request
                    // twice.
                    _dicionarioDeReferenciaDeAnexos.Add(anexo, anexoDoBanco);

                    anexoDoBanco.NomeArquivo = anexo.Arquivo.NomeArquivo;
                    anexoDoBanco.DataEmissao = anexo.DataDeEmissao;
                    anexoDoBanco.DataVencimento = anexo.DataDeVencimento;
                    anexoDoBanco.IdAnexoNecessario = anexo.Arquivo.IdAnexoNecessario;
                }
            }

            await _context.SaveChangesAsync();
        }

        private async Task SalvarMatriculaAsync()
        {
            // A matrícula is identified by its number together with its registry office. The
            // request's Id is not used for this lookup.
            _matricula = await _context.Matriculas
                .FirstOrDefaultAsync(q => q.Numero == _request.Numero && q.IdOficio == _request.IdOficio);

            if (_matricula == null)
            {
                _matricula = new Matricula()
                {
                    IdOficio = _request.IdOficio,
                    IdCidade = _request.IdCidade,
                    Numero = _request.Numero,
                    AreaTotal = _request.AreaTotal,
                    CadastroDeImovelBrasileiro = _request.CadastroDeImovelBrasileiro,
                    DataCriacao = _hoje
                };

                _context.Matriculas.Add(_matricula);
            }
            else
            {
                // Numero is not changed here because it is part of the lookup key. DataCriacao
                // keeps its original value.
                _matricula.IdOficio = _request.IdOficio;
                _matricula.IdCidade = _request.IdCidade;
                _matricula.AreaTotal = _request.AreaTotal;
                _matricula.CadastroDeImovelBrasileiro = _request.CadastroDeImovelBrasileiro;
            }

            // For a new matrícula, saving gives _matricula its generated Id, which the following
            // steps need.
            await _context.SaveChangesAsync();
        }

        private async Task SalvarAnexosDaMatriculaAsync()
        {
            var anexosDaMatriculaDoBanco = await _context.AnexosDaMatricula
                .Where(q => q.IdMatricula == _request.Id)
                .ToListAsync();

            // Takes uploaded files with content and repository files. An uploaded file whose
            // Base64 is blank gets no matrícula link in this step.
            var anexos = _request.Anexos
                .Where(q => !string.IsNullOrWhiteSpace(q.Arquivo.Base64) || q.Arquivo.EhDoRepositorio);

            foreach (var anexoRequest in anexos)
            {
                var anexo = _dicionarioDeReferenciaDeAnexos[anexoRequest];
                TipoDeAnexoNecessario tipoDeAnexoNecessario = anexoRequest.Arquivo.TipoDeAnexoNecessario;
                var anexoDaMatriculaNoBanco = anexosDaMatriculaDoBanco
                    .FirstOrDefault(q => q.IdMatricula == _matricula.Id && q.TipoDeAnexoNecessario == tipoDeAnexoNecessario);

                AnexoDaMatricula anexoDaMatricula = new AnexoDaMatricula
                {
                    IdMatricula = _matricula.Id,
                    IdAnexo = anexo.Id,
                    TipoDeAnexoNecessario = tipoDeAnexoNecessario
                };

                if (anexoDaMatriculaNoBanco != null)
                {
                    // Reusing the existing key makes AddOrUpdate replace that row's attachment
                    // instead of inserting a second row for the same type.
                    anexoDaMatricula.Id = anexoDaMatriculaNoBanco.Id;
                }

                _context.AnexosDaMatricula.AddOrUpdate(anexoDaMatricula);
            }

            await _context.SaveChangesAsync();
        }

        private async Task VincularPropostaAnexoAsync()
        {
            var propostasAnexosDoBanco = await _context.PropostaAnexos
                .Where(q => q.IdProposta == _idProposta)
                .ToListAsync();

            // Skips files sent with content and takes those that already have an Id. This includes
            // repository files and uploaded files that were already saved.
            var anexosDoRepositorio = _request.Anexos.Where(q => string.IsNullOrWhiteSpace(q.Arquivo.Base64) && q.Id.HasValue);

            foreach (var anexoRequest in anexosDoRepositorio)
            {
                var anexo = _dicionarioDeReferenciaDeAnexos[anexoRequest];
                // Writes the dates again onto the mapped entity; the SaveChangesAsync below
                // persists them.
                anexo.DataVencimento = anexoRequest.DataDeVencimento;
                anexo.DataEmissao = anexoRequest.DataDeEmissao;

                bool naoPossuiReferencia = !propostasAnexosDoBanco.Any(q => q.IdProposta == _idProposta && q.IdAnexo == anexoRequest.Id);

                if (naoPossuiReferencia)
                {
                    // The link is added only when missing, so running the method again does not
                    // duplicate it.
                    _context.PropostaAnexos.Add(new PropostaAnexo { IdAnexo = anexoRequest.Id.Value, IdProposta = _idProposta });
                }
            }

            await _context.SaveChangesAsync();
        }

        private async Task SalvarMatriculaNaPropostaAsync()
        {
            // The proposal id is used as the technical analysis id for this lookup.
            AnaliseTecnicaMatricula am = await _context.AnalisesTecnicaMatricula
                .FirstOrDefaultAsync(q => q.IdAnaliseTecnica == _idProposta && q.IdMatricula == _matricula.Id);

            if (am == null)
            {
                // Tipo is set only when the row is created; an existing row keeps its type.
                am = new AnaliseTecnicaMatricula
                {
                    IdAnaliseTecnica = _idProposta,
                    IdMatricula = _matricula.Id,
                    Tipo = _request.TipoDeMatricula
                };
            }

            // AreaFinanciada is refreshed on every save, whether the row is new or existing.
            am.AreaFinanciada = _request.AreaFinanciada;

            _context.AnalisesTecnicaMatricula.AddOrUpdate(am);
            await _context.SaveChangesAsync();
        }

        private Anexo ProcessarAnexo(NovaPropostaRequest.AnexoRequest anexoRequest)
        {
            Anexo anexo = anexoRequest.Converter();
            // Recording the mapping lets later steps find this entity from the same request
            // object.
            _dicionarioDeReferenciaDeAnexos.Add(anexoRequest, anexo);
            return anexo;
        }
    }
}

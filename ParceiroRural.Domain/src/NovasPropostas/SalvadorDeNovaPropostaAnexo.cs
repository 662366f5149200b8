/*
 * Saves a proposal's attachments and matrículas in one transaction. SalvarAsync copies the request
 * into fields, then runs private steps in a fixed order: it syncs uploaded attachments, maps
 * attachments picked from the repository, finds or creates each matrícula by Numero and IdOficio,
 * links attachments to matrículas and to the proposal, and can also sync the
 * AnaliseTecnicaMatricula rows. Two dictionaries map each request object to the entity built or
 * loaded for it. Later steps read through them the Ids that earlier SaveChangesAsync calls
 * assigned. The Ids of the matrículas handled are returned.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.AnexosDaMatricula;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels.NovasPropostas;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;

namespace ParceiroRural.Domain.NovasPropostas
{
    public class SalvadorDeNovaPropostaAnexo : ISalvadorDeNovaPropostaAnexo
    {
        /// <summary>
        /// Set once in the constructor, so every matrícula created by one instance gets the same
        /// DataCriacao, even across several SalvarAsync calls.
        /// </summary>
        private readonly DateTime _hoje;
        private bool _salvarAnaliseTecnica;
        private int _idProposta;
        private int _idUsuario;
        /// <summary>
        /// Filled by ProcessarAnexo and SalvarAnexosDoRepositorioAsync. Read by
        /// SalvarAnexosDaMatriculaAsync and VincularPropostaAnexo to find the entity behind each
        /// attachment request.
        /// </summary>
        private Dictionary<NovaPropostaRequest.AnexoRequest, Anexo> _dicionarioDeReferenciaDeAnexos;
        /// <summary>
        /// Filled by SalvarMatriculasAsync with one entry per matrícula request. Its values give
        /// both the returned Ids and the matrículas synced in SalvarMatriculaNaPropostaAsync.
        /// </summary>
        private Dictionary<NovaPropostaRequest.MatriculaRequest, Matricula> _dicionarioDeReferenciaDeMatriculas;
        private readonly ISalvadorDeAnexos _salvadorDeAnexo;
        private readonly IParceiroRuralContext _context;
        private NovaPropostaRequest.MatriculaRequest[] _matriculasRequest;

        public SalvadorDeNovaPropostaAnexo(
            ISalvadorDeAnexos salvadorDeAnexo,
            IParceiroRuralContext context)
        {
            _salvadorDeAnexo = salvadorDeAnexo;
            _context = context;
            _hoje = DateTime.Now;
        }

        /// <summary>
        /// All step methods read the fields set here, so each call resets them first. Two
        /// overlapping calls on one instance would overwrite each other's state.
        /// </summary>
        public async Task<List<int>> SalvarAsync(
            NovaPropostaRequest.DadosDaMatricula request,
            int idUsuario,
            bool salvarAnaliseTecnica)
        {
            _dicionarioDeReferenciaDeAnexos = new Dictionary<NovaPropostaRequest.AnexoRequest, Anexo>();
            _dicionarioDeReferenciaDeMatriculas = new Dictionary<NovaPropostaRequest.MatriculaRequest, Matricula>();
            _matriculasRequest = request.Matriculas;
            _idProposta = request.Id;
            _idUsuario = idUsuario;
            _salvarAnaliseTecnica = salvarAnaliseTecnica;

            // Async flow lets the transaction follow each await, so every intermediate
            // SaveChangesAsync joins it. If any step throws, Complete is skipped and nothing is
            // committed.
            using (var scope = new TransactionScope(
                TransactionScopeAsyncFlowOption.Enabled))
            {
                // The order matters: anexos and matrículas must be saved and given Ids before
                // SalvarAnexosDaMatriculaAsync and VincularPropostaAnexo read anexo.Id and
                // matricula.Id.
                await SalvarAnexosAsync();

                await SalvarAnexosDoRepositorioAsync();

                await SalvarMatriculasAsync();

                await SalvarAnexosDaMatriculaAsync();

                // Only adds links to the context, so the SaveChangesAsync that follows is what
                // writes them.
                VincularPropostaAnexo();
                await _context.SaveChangesAsync();

                await SalvarMatriculaNaPropostaAsync();

                scope.Complete();
            }

            return _dicionarioDeReferenciaDeMatriculas
                .Select(q => q.Value)
                .Select(q => q.Id)
                .ToList();
        }

        private async Task SalvarAnexosAsync()
        {
            #region Anexos
            // Limits which existing proposal links are candidates for removal or update. Links of
            // other types are left alone.
            var tiposDeAnexoNecessario = new[]
            {
                TipoDeAnexoNecessario.Matricula,
                TipoDeAnexoNecessario.ReciboDoCar,
                TipoDeAnexoNecessario.DemonstrativoDoCar,
                TipoDeAnexoNecessario.DemonstrativoDoCar,
                TipoDeAnexoNecessario.ItrNirf,
                TipoDeAnexoNecessario.Anuencia,
                TipoDeAnexoNecessario.DispensaDoEstado,
                TipoDeAnexoNecessario.Ccir,
                TipoDeAnexoNecessario.LaudoDeAvaliacao,
            };

            // Only attachments with a file that is not from the repository pass. A null Arquivo
            // makes the comparison null, which is not equal to false, so those are dropped.
            // ProcessarAnexo records each converted entity in the dictionary as a side effect of
            // ToArray.
            var anexos = _matriculasRequest.SelectMany(q => q.Anexos)
                .Where(q => q.Arquivo?.EhDoRepositorio == false)
                .Select(ProcessarAnexo)
                .ToArray();
            #endregion

            #region Anexos da matrícula
            var idsDasMatriculas = _matriculasRequest.Select(m => m.Id).ToArray();
            var anexosDaMatricula = await _context.AnexosDaMatricula
                .Where(q => idsDasMatriculas.Contains(q.IdMatricula))
                .ToListAsync();

            var idsDoAnexosDaMatricula = anexosDaMatricula.Select(q => q.IdAnexo).ToArray();

            // Loads the proposal's current links whose attachment has one of the listed types and
            // is already tied to one of the request's matrículas.
            var propostasAnexosDoBanco = await _context.PropostaAnexos
                .Include(q => q.Anexo.AnexoNecessario)
                .Where(q => q.IdProposta == _idProposta
                    && q.Anexo.AnexoNecessario.Tipo != null
                    && tiposDeAnexoNecessario.Contains(q.Anexo.AnexoNecessario.Tipo.Value)
                    && idsDoAnexosDaMatricula.Contains(q.IdAnexo))
                .ToListAsync();
            #endregion

            var idsDoBanco = propostasAnexosDoBanco.Select(q => q.IdAnexo).ToArray();
            var idsAtuais = anexos
                .Where(q => q.Id > 0)
                .Select(q => q.Id)
                .ToArray();

            #region Remover inexistentes
            // Example: links in the database {5, 7} and request anexos with Ids {7, 0}. Link 5 is
            // removed, anexo 7 is updated, and the one with Id 0 is created. Anexos with a
            // negative Id fall into none of these groups.
            var idsARemover = idsDoBanco.Except(idsAtuais).ToArray();
            var idsAAtualizar = idsDoBanco.Where(q => idsAtuais.Contains(q)).ToList();

            if (idsARemover.Length > 0)
            {
                _context.PropostaAnexos.RemoveRange(
                    propostasAnexosDoBanco.Where(q => idsARemover.Contains(q.IdAnexo)));

                await _context.SaveChangesAsync();
            }
            #endregion

            #region Atualizar
            var anexosParaAtualizar = anexos
                .Where(q => idsAAtualizar.Contains(q.Id))
                .ToList();

            var anexosDoBanco = propostasAnexosDoBanco.Select(q => q.Anexo).ToList();

            foreach (var anexo in anexosParaAtualizar)
            {
                // First cannot miss, because idsAAtualizar only holds Ids taken from
                // propostasAnexosDoBanco, whose Anexo entities are listed here.
                var anexoDoBanco = anexosDoBanco.First(q => q.Id == anexo.Id);
                anexoDoBanco.NomeArquivo = NormalizarNomeArquivo(anexo.NomeArquivo);
                anexoDoBanco.DataEmissao = anexo.DataEmissao;
                anexoDoBanco.DataVencimento = anexo.DataVencimento;
            }
            #endregion

            #region Adicionar novos
            var anexosParaCriar = anexos.Where(q => q.Id == 0).ToArray();
            // Creation is handed to the attachment saver together with the proposal and user Ids.
            if (anexosParaCriar.Length > 0)
                await _salvadorDeAnexo.SalvarAsync(anexosParaCriar, _idProposta, _idUsuario);
            #endregion

            await _context.SaveChangesAsync();
        }

        private async Task SalvarAnexosDoRepositorioAsync()
        {
            // Repository attachments are not uploaded again. Their existing rows are reused and
            // refreshed from the request.
            var anexosDoRepositorio = _matriculasRequest.SelectMany(q => q.Anexos)
                .Where(q => q.Arquivo.EhDoRepositorio)
                .ToArray();

            var idsDosAnexos = anexosDoRepositorio
                .Select(q => q.Id)
                .ToArray();

            var anexosDoBanco = await _context.Anexos
                .Where(q => idsDosAnexos.Contains(q.Id))
                .ToArrayAsync();

            foreach (var anexo in anexosDoRepositorio)
            {
                var anexoExistente = anexosDoBanco.FirstOrDefault(q => q.Id == anexo.Id);
                // A repository request whose Id has no row is not added to the dictionary.
                // SalvarAnexosDaMatriculaAsync indexes the dictionary directly, so it would throw
                // KeyNotFoundException for such a request.
                if (anexoExistente != null)
                {
                    _dicionarioDeReferenciaDeAnexos[anexo] = anexoExistente;
                    anexoExistente.NomeArquivo = NormalizarNomeArquivo(anexo.Arquivo.NomeArquivo);
                    anexoExistente.DataEmissao = anexo.DataDeEmissao;
                    anexoExistente.DataVencimento = anexo.DataDeVencimento;
                    anexoExistente.IdAnexoNecessario = anexo.Arquivo.IdAnexoNecessario;
                }
            }

            await _context.SaveChangesAsync();
        }

        private async Task SalvarMatriculasAsync()
        {
            var numeros = _matriculasRequest
                .Select(q => q.Numero)
                .Distinct()
                .ToList();

            var idOficios = _matriculasRequest
                .Select(q => q.IdOficio)
                .Distinct()
                .ToList();

            // The filter checks numbers and offices separately, so it can load extra pairs, such
            // as (100, 2) for requests (100, 1) and (200, 2). The tuple key keeps only exact
            // matches. GroupBy with First keeps one row when the database holds duplicates.
            var matriculasExistentes = (await _context.Matriculas
                .Where(q => numeros.Contains(q.Numero) && idOficios.Contains(q.IdOficio))
                .ToListAsync())
                .GroupBy(q => (q.Numero, q.IdOficio))
                .ToDictionary(q => q.Key, q => q.First());

            foreach (var matriculaRequest in _matriculasRequest)
            {
                var chaveMatricula = (matriculaRequest.Numero, matriculaRequest.IdOficio);
                if (!matriculasExistentes.TryGetValue(chaveMatricula, out var matricula))
                {
                    matricula = new Matricula
                    {
                        IdOficio = matriculaRequest.IdOficio,
                        IdCidade = matriculaRequest.IdCidade,
                        Numero = matriculaRequest.Numero,
                        AreaTotal = matriculaRequest.AreaTotal,
                        CadastroDeImovelBrasileiro = matriculaRequest.CadastroDeImovelBrasileiro,
                        DataCriacao = _hoje
                    };
                    _context.Matriculas.Add(matricula);
                }
                else
                {
                    // Numero and IdOficio form the lookup key, so only the other fields can change
                    // here.
                    matricula.IdOficio = matriculaRequest.IdOficio;
                    matricula.IdCidade = matriculaRequest.IdCidade;
                    matricula.AreaTotal = matriculaRequest.AreaTotal;
                    matricula.CadastroDeImovelBrasileiro = matriculaRequest.CadastroDeImovelBrasileiro;
                }

                _dicionarioDeReferenciaDeMatriculas.Add(matriculaRequest, matricula);
            }

            // Saving here gives the new matrículas their Ids, which the next steps read.
            await _context.SaveChangesAsync();
        }

        private async Task SalvarAnexosDaMatriculaAsync()
        {
            // Buscar anexos que serão sobrescritos.
            var idsMatriculasJaExistentes = _matriculasRequest
                .Where(q => q.Id > 0)
                .Select(q => q.Id)
                .ToArray();

            // Matrículas new in this request have no Id yet, so they cannot have rows to
            // overwrite.
            var anexosDaMatriculaExistentes = await _context.AnexosDaMatricula
                .Where(q => idsMatriculasJaExistentes.Contains(q.IdMatricula))
                .ToListAsync();

            foreach (var matriculaRequest in _matriculasRequest)
            {
                var matricula = _dicionarioDeReferenciaDeMatriculas[matriculaRequest];

                // Only attachments with new file content or a repository pick are linked.
                // Attachments whose file is left blank keep their current link.
                var anexosParaSalvar = matriculaRequest.Anexos.Where(q => !string.IsNullOrWhiteSpace(q.Arquivo.Base64) || q.Arquivo.EhDoRepositorio);

                foreach (var anexoRequest in anexosParaSalvar)
                {
                    var anexo = _dicionarioDeReferenciaDeAnexos[anexoRequest];
                    var tipoDeAnexoNecessario = anexoRequest.Arquivo.TipoDeAnexoNecessario;

                    // There is at most one match per matrícula and attachment type. Copying its Id
                    // makes AddOrUpdate, which keys on the primary key, update that row instead of
                    // inserting a second one.
                    var anexoDaMatriculaExistente = anexosDaMatriculaExistentes.FirstOrDefault(q =>
                        q.IdMatricula == matricula.Id && q.TipoDeAnexoNecessario == tipoDeAnexoNecessario);

                    var anexoDaMatricula = new AnexoDaMatricula
                    {
                        IdMatricula = matricula.Id,
                        IdAnexo = anexo.Id,
                        TipoDeAnexoNecessario = tipoDeAnexoNecessario,
                    };

                    if (anexoDaMatriculaExistente != null)
                    {
                        anexoDaMatricula.Id = anexoDaMatriculaExistente.Id;
                    }

                    _context.AnexosDaMatricula.AddOrUpdate(anexoDaMatricula);
                }
            }

            await _context.SaveChangesAsync();
        }

        private void VincularPropostaAnexo()
        {
            // Runs synchronously. It sees the links already removed by the SaveChangesAsync in
            // SalvarAnexosAsync.
            var anexosDaProposta = _context.PropostaAnexos
                .Where(q => q.IdProposta == _idProposta)
                .ToList();

            foreach (var matriculaRequest in _matriculasRequest)
            {
                foreach (var anexoDaMatriculaRequest in matriculaRequest.Anexos)
                {
                    if (anexoDaMatriculaRequest?.Arquivo == null)
                        continue;

                    if (string.IsNullOrWhiteSpace(anexoDaMatriculaRequest.Arquivo.Base64)
                        && !anexoDaMatriculaRequest.Arquivo.EhDoRepositorio)
                        continue;

                    _dicionarioDeReferenciaDeAnexos.TryGetValue(anexoDaMatriculaRequest, out var anexo);
                    // Prefers the Id of the mapped entity when it is positive and otherwise falls
                    // back to the request Id. Example: a mapped entity with Id 0 and a request Id
                    // of 12 gives 12. With no map and a null request Id, the result is 0 and the
                    // attachment is skipped.
                    var idAnexo = anexo?.Id > 0 ? anexo.Id : anexoDaMatriculaRequest.Id.GetValueOrDefault();
                    if (idAnexo <= 0)
                        continue;

                    if (anexo != null)
                    {
                        // The name goes through normalization again, and the dates come from the
                        // request. These changes are written by the SaveChangesAsync that follows
                        // in SalvarAsync.
                        anexo.NomeArquivo = NormalizarNomeArquivo(anexo.NomeArquivo);
                        anexo.DataVencimento = anexoDaMatriculaRequest.DataDeVencimento;
                        anexo.DataEmissao = anexoDaMatriculaRequest.DataDeEmissao;
                    }

                    if (!anexosDaProposta.Any(q => q.IdAnexo == idAnexo))
                    {
                        _context.PropostaAnexos.Add(new PropostaAnexo
                        {
                            IdAnexo = idAnexo,
                            IdProposta = _idProposta
                        });

                        // Records the link in the local list as well. An attachment listed under
                        // two matrículas then gets only one PropostaAnexo.
                        anexosDaProposta.Add(new PropostaAnexo
                        {
                            IdAnexo = idAnexo,
                            IdProposta = _idProposta
                        });
                    }
                }
            }
        }

        private async Task SalvarMatriculaNaPropostaAsync()
        {
            if (!_salvarAnaliseTecnica) return;

            // Rows are matched by IdAnaliseTecnica equal to the proposal Id.
            var matriculasDoBanco = await _context.AnalisesTecnicaMatricula
                .Where(q => q.IdAnaliseTecnica == _idProposta)
                .ToListAsync();

            var idsDoBanco = matriculasDoBanco.Select(q => q.IdMatricula).ToArray();
            var idsAtuais = _dicionarioDeReferenciaDeMatriculas.Values.Select(q => q.Id).ToArray();

            // Example: rows in the database for {3, 4} and current matrículas {4, 9}. Row 3 is
            // removed, row 9 is added, and row 4 is updated in the loop below.
            var idsARemover = idsDoBanco.Except(idsAtuais).ToArray();
            var idsAAdicionar = idsAtuais.Except(idsDoBanco).ToArray();

            _context.AnalisesTecnicaMatricula.RemoveRange(
                matriculasDoBanco.Where(q => idsARemover.Contains(q.IdMatricula)));

            // Reverses the map so each matrícula leads back to its request. If two requests
            // resolved to the same Matricula entity, ToDictionary would throw ArgumentException.
            var dicionarioParaSalvar = _dicionarioDeReferenciaDeMatriculas
                .ToDictionary(q => q.Value, q => q.Key);

            var matriculasParaAdicionar = _dicionarioDeReferenciaDeMatriculas.Values
                .Where(q => idsAAdicionar.Contains(q.Id));

            foreach (var matricula in matriculasParaAdicionar)
            {
                var matriculaRequest = dicionarioParaSalvar[matricula];

                var matriculaNaPropostaNova = new AnaliseTecnicaMatricula
                {
                    IdAnaliseTecnica = _idProposta,
                    IdMatricula = matricula.Id,
                    Tipo = matriculaRequest.TipoDeMatricula,
                    AreaFinanciada = matriculaRequest.AreaFinanciada,
                };

                var matriculaNaPropostaDoBanco = matriculasDoBanco.FirstOrDefault(q => q.IdMatricula == matricula.Id);
                if (matriculaNaPropostaDoBanco != null)
                {
                    matriculaNaPropostaNova.Id = matriculaNaPropostaDoBanco.Id;
                }

                _context.AnalisesTecnicaMatricula.AddOrUpdate(matriculaNaPropostaNova);
            }

            var matriculasParaAlterar = _dicionarioDeReferenciaDeMatriculas.Values
                .Where(q => idsDoBanco.Contains(q.Id));

            foreach (var matricula in matriculasParaAlterar)
            {
                var matriculaRequest = dicionarioParaSalvar[matricula];

                // Queries the context synchronously for the row to change. If several rows match,
                // the one whose matrícula has the latest DataCriacao is used.
                var matriculaNaProposta = _context.AnalisesTecnicaMatricula
                    .OrderByDescending(q => q.Matricula.DataCriacao)
                    .FirstOrDefault(q => q.IdAnaliseTecnica == _idProposta && q.IdMatricula == matricula.Id);

                if (matriculaNaProposta != null)
                {
                    matriculaNaProposta.IdAnaliseTecnica = _idProposta;
                    matriculaNaProposta.IdMatricula = matricula.Id;
                    matriculaNaProposta.Tipo = matriculaRequest.TipoDeMatricula;
                    matriculaNaProposta.AreaFinanciada = matriculaRequest.AreaFinanciada;
                }
            }

            await _context.SaveChangesAsync();
        }

        /// <summary>
        /// Converts the request and records the pair, so later steps can reach the entity from the
        /// request object.
        /// </summary>
        private Anexo ProcessarAnexo(NovaPropostaRequest.AnexoRequest anexoRequest)
        {
            var anexo = anexoRequest.Converter();
            _dicionarioDeReferenciaDeAnexos.Add(anexoRequest, anexo);

            return anexo;
        }

        /// <summary>
        /// Trims the name and strips extensions that repeat. "laudo.pdf.pdf" becomes "laudo.pdf".
        /// With the case-insensitive check, "foto.PDF.pdf" becomes "foto.PDF". A null or blank name
        /// is returned unchanged.
        /// </summary>
        private static string NormalizarNomeArquivo(string nomeArquivo)
        {
            if (string.IsNullOrWhiteSpace(nomeArquivo))
                return nomeArquivo;

            nomeArquivo = nomeArquivo.Trim();

            // Each pass either returns or shortens the name by one extension, so the loop ends.
            // Path.GetFileNameWithoutExtension also drops any directory part once a repeat is
            // stripped.
            while (true)
            {
                var extensao = System.IO.Path.GetExtension(nomeArquivo);

                if (string.IsNullOrWhiteSpace(extensao))
                    return nomeArquivo;

                var nomeSemExtensao = System.IO.Path.GetFileNameWithoutExtension(nomeArquivo);

                if (!nomeSemExtensao.EndsWith(
                    extensao,
                    StringComparison.OrdinalIgnoreCase))
                {
                    return nomeArquivo;
                }

                nomeArquivo = nomeSemExtensao;
            }
        }
    }
}

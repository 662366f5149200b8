/*
 * Saves a repository document together with its file, its access list by user type and, on
 * request, acknowledgement rows for the users those types cover. Salvar runs a fixed sequence
 * inside one transaction scope: upload, upsert of the record, synchronisation of accesses, then
 * acknowledgement inserts. Per-call state is held in fields set by Iniciar and read by every later
 * step, so an instance handles one save at a time. The previous file of an edited record is
 * removed only after the scope commits.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Repositorios
{
    internal sealed class SalvadorDeRepositorio : ISalvadorDeRepositorio
    {
        // Atributos
        private readonly IParceiroRuralContext _context;
        private readonly IFileStorageService _fileStorage;
        private bool _ehNovo;
        private Repositorio _repositorio;
        /// <summary>
        /// Accesses detached from the entity by Iniciar; they are written separately, after the
        /// record has an Id.
        /// </summary>
        private List<AcessoAoRepositorio> _acessos;
        private bool _avisarColaboradores;
        private bool _temArquivo;
        /// <summary>
        /// Untracked snapshot of the record taken before an edit that brings a new file; null in
        /// every other case.
        /// </summary>
        private Repositorio _repositorioAntigo;

        // Construtor
        public SalvadorDeRepositorio(IParceiroRuralContext context, IFileStorageService fileStorage)
        {
            _context = context;
            _fileStorage = fileStorage;
        }

        // Métodos públicos
        public async Task Salvar(Repositorio repositorio, bool avisarColaboradores)
        {
            _avisarColaboradores = avisarColaboradores;
            Iniciar(repositorio);

            // Async flow is enabled so the ambient transaction follows the awaits. The record must
            // be saved before SalvarAcessos and AvisarColaboradores run, because a new record only
            // gets its Id from SaveChanges.
            using var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled);
            await SalvarAnexo();
            SalvarRepositorio();
            SalvarAcessos();
            AvisarColaboradores();
            scope.Complete();
            scope.Dispose();

            // This runs after the commit, so a failure in any step above leaves the old file in
            // place.
            if (_repositorioAntigo != null)
                _fileStorage.Remove(_repositorioAntigo);
        }

        // Métodos privados
        private void Iniciar(Repositorio repositorio)
        {
            _repositorio = repositorio;
            // Id 0 marks an insert; any other Id is treated as an existing record that must exist,
            // or First in SalvarRepositorio throws.
            _ehNovo = _repositorio.Id == 0;
            _temArquivo = !string.IsNullOrWhiteSpace(_repositorio.Base64);
            _repositorioAntigo = null;
            _acessos = repositorio.Acessos.ToList();
            // Clearing the collection keeps AddOrUpdate and SaveChanges from writing the accesses
            // along with the record; SalvarAcessos writes them from the copy.
            _repositorio.Acessos.Clear();
        }
        private async Task SalvarAnexo()
        {
            // Only a new record must carry file content; an edit without new content still calls
            // Upload.
            if (!_temArquivo && _ehNovo) throw new Exception("É obrigatório fazer upload de um arquivo");

            await _fileStorage.Upload(_repositorio);
        }
        private void SalvarRepositorio()
        {
            if (_ehNovo)
            {
                // The upload date is set only on insert; an edit keeps whatever DataDoUpload the
                // incoming entity carries.
                _repositorio.DataDoUpload = DateTime.Now;
            }
            else
            {
                var repositorio = _context.Repositorios.First(q => q.Id == _repositorio.Id);

                // When there is a new file, an untracked copy of the old record is kept so its file
                // is removed after the commit; otherwise the incoming entity would overwrite the
                // path, so the stored path is copied back.
                if (_temArquivo)
                    _repositorioAntigo = _context.Repositorios.AsNoTracking().First(q => q.Id == _repositorio.Id);
                else
                    _repositorio.CaminhoDoArquivo = repositorio.CaminhoDoArquivo;
            }

            // AddOrUpdate matches on the key, inserting a new record or otherwise copying the
            // incoming values over the stored row.
            _context.Repositorios.AddOrUpdate(_repositorio);
            _context.SaveChanges();
        }
        private void SalvarAcessos()
        {
            // Accesses are compared by TipoUsuario alone. With stored {A, B} and incoming {B, C},
            // A is removed, C is added with this record's Id, and B is left untouched.
            var acessosDoBanco = _context.AcessosAoRepositorio.Where(q => q.IdRepositorio == _repositorio.Id);
            var idsDoBanco = acessosDoBanco.Select(q => q.TipoUsuario).ToList();
            var ids = _acessos.Select(q => q.TipoUsuario).ToList();

            var idsARemover = idsDoBanco.Except(ids);
            _context.AcessosAoRepositorio.RemoveRange(acessosDoBanco.Where(q => idsARemover.Contains(q.TipoUsuario)));

            foreach (var acesso in _acessos.Where(q => !idsDoBanco.Contains(q.TipoUsuario)))
            {
                acesso.IdRepositorio = _repositorio.Id;
                _context.AcessosAoRepositorio.Add(acesso);
            }

            _context.SaveChanges();
        }
        private void AvisarColaboradores()
        {
            if (!_avisarColaboradores) return;

            // Every incoming type is used, not only the newly added ones, so each user covered by
            // the current list gets a new row on every save with the flag set.
            var tiposDeUsuario = _acessos.Select(q => q.TipoUsuario);

            var usuarios = _context.ColaboradorPerfis
                                    .Where(q => tiposDeUsuario.Contains(q.TipoUsuario))
                                    .Select(q => q.Colaborador.Usuario)
                                    .ToList();

            // The technical-analysis type also brings in every TecnicosAgronomos user, whatever
            // their profile; a user found through several matches is listed, and inserted, once
            // per match.
            if (tiposDeUsuario.Contains(Contas.Enums.TipoDeUsuario.ResponsavelPelaAnaliseTecnica))
            {
                usuarios.AddRange(
                    _context.TecnicosAgronomos
                        .Select(q => q.Usuario)
                        .ToList()
                );
            }

            var ciencias = usuarios.Select(usuario => new CienteDoRepositorio { IdUsuario = usuario.Id, IdRepositorio = _repositorio.Id }).ToList();

            var quantidade = ciencias.Count;

            var sql = "INSERT INTO CienteDoRepositorio (IdUsuario, IdRepositorio) VALUES ";
            var parametros = new List<object>();

            // Rows are written with raw parameterized SQL, 1000 rows (2000 parameters) per
            // statement. For example, 2500 users give statements at i = 1000 and i = 2000, and the
            // last 500 rows run after the loop.
            for (var i = 1; i <= quantidade; i++)
            {
                var ciente = ciencias[i - 1];

                sql += $"(@p{parametros.Count}, @p{parametros.Count + 1})";
                parametros.Add(ciente.IdUsuario);
                parametros.Add(ciente.IdRepositorio);

                // At a batch boundary the statement runs and restarts without a trailing comma;
                // otherwise a comma is added only when another row follows.
                if (i % 1000 == 0)
                {
                    _context.Database.ExecuteSqlCommand(sql, parametros.ToArray());
                    sql = "INSERT INTO CienteDoRepositorio (IdUsuario, IdRepositorio) VALUES ";
                    parametros.Clear();
                }
                else if (quantidade > i)
                {
                    sql += ",";
                }
            }

            // Runs the leftover partial batch, and with zero users nothing is executed; Data is
            // not part of the insert.
            if (parametros.Any())
                _context.Database.ExecuteSqlCommand(sql, parametros.ToArray());

        }
    }
}

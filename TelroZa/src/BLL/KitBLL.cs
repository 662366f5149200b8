/*
 * Manages the kit record of a proposal, keyed by the proposal id: it stores the scanned kit
 * document, attaches files, records the first print, and archives a finished kit as a history
 * version before it is reworked. Salvar is the main path: it loads the kit through Selecionar,
 * creates it if absent or versions it through Versionar when the proposal reports a finished kit,
 * may change the proposal status, and then hands the files to AdicionarAnexos. Each public method
 * gets its own data context from BancoDados and passes it down, so the helpers' changes are
 * tracked by the same context. File content is written to the database row first, and UploadAsync
 * is called on the file object only after the submit.
 */
using PrivatraUtil3;
using PrivatraUtil3.Linq;
using System.Linq;
using System.Linq.Expressions;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using System;
using System.Collections.Generic;
using ParceiroRural.Domain;
using TelroZa.Components;
using DraleVel.Enumeradores;
using TelroZa.Context;
using DraleVel.Domain.Propostas;
using System.Transactions;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using DraleVel.Models;

namespace TelroZa.BLL
{
    public static class KitBLL
    {
        /// <summary>
        /// The kit must already exist: with no matching row, Selecionar returns null and the access
        /// on the next line throws. The existing ArquivoKit is reused when present, so the stored
        /// row is updated and no second file object is created.
        /// </summary>
        public async static System.Threading.Tasks.Task SalvarDocumentoDigitalizado(int idKit, byte[] anexo, string contentType, string nomeArquivo)
        {
            var db = BancoDados.GetDataContext();
            Kit kit = Selecionar(idKit, db);
            
            if (kit.ArquivoKit != null)
            {
                kit.ArquivoKit.Binario = anexo;
            }
            else
            {
                kit.ArquivoKit = new ArquivoKit { Binario = anexo };
            }

            kit.ContentType = contentType;
            kit.NomeArquivo = nomeArquivo;
            // The submit comes before UploadAsync, so a failed submit stops the method before any
            // upload.
            db.SubmitChanges();
            await kit.ArquivoKit.UploadAsync();
        }


        /// <summary>
        /// idKit is the proposal id, matched against Kit.IdProposta. There are three cases: with no
        /// kit, a new kit starts at version 1; when the proposal reports a finished kit, the
        /// current version is archived, the proposal is set to AguardandoLiberacaoDoKitAdicional
        /// and checked out; otherwise only the responsible collaborator is replaced. In every case
        /// the files are attached afterwards.
        /// </summary>
        public static async System.Threading.Tasks.Task Salvar(int idKit, List<Anexo> anexos, Usuario usuario)
        {
            var db = BancoDados.GetDataContext();
            Kit kit = Selecionar(idKit, db);

            // Suppress runs this block outside any ambient transaction.
            // TransactionScopeAsyncFlowOption.Enabled is required because the scope spans awaits,
            // and a scope disposed on another thread throws InvalidOperationException without it.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress, TransactionScopeAsyncFlowOption.Enabled))
            {
                if (kit == null)
                {
                    kit = new Kit
                    {
                        IdProposta = idKit,
                        Data = DateTime.Now,
                        IdColaborador = usuario.Id,
                        Versao = 1
                    };
                    db.Kits.InsertOnSubmit(kit);
                }
                else if (kit.Proposta.EstaComKitFinalizado(false))
                {
                    // Versionar returns without archiving when the kit has no file, but the status
                    // change and checkout below still run.
                    await Versionar(kit, db, usuario);
                    kit.Proposta.SetStatus(ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.AguardandoLiberacaoDoKitAdicional);
                    PropostaBLL.Checkout(kit.Proposta, usuario, db);
                }
                else
                {
                    kit.IdColaborador = usuario.Id;
                }

                // Only attachments tied to a required-attachment type contribute ids; free
                // attachments are ignored here.
                var idsAnexosNecessarios = anexos.Where(q => q.IdAnexoNecessario != null).Select(a => a.IdAnexoNecessario.Value).ToArray();

                // If any submitted type is used for the additional kit, the proposal is released.
                // For example, a file whose required type has LocalUso KitAdicional moves a
                // proposal from AguardandoLiberacaoDoKitAdicional to KitAdicionalLiberado in the
                // same call. A kit created just above has no loaded Proposta, so the proposal is
                // fetched by idKit instead.
                if (db.AnexoNecessarios.Any(q => idsAnexosNecessarios.Contains(q.Id) && q.LocalUso == (int)LocalUsoAnexo.KitAdicional))
                {
                    (kit.Proposta ?? db.Propostas.Find(idKit)).SetStatus(ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.KitAdicionalLiberado);
                }

                // AdicionarAnexos submits and uploads on its own, and the submit after it saves
                // any changes still pending on the context.
                await AdicionarAnexos(kit, db, anexos);

                db.SubmitChanges();

                scope.Complete();
            }
        }

        /// <summary>
        /// Does nothing for an empty list. Otherwise it removes the kit's attachments that
        /// KitAnexoBLL judges invalid for the submitted type ids, links every given Anexo to the
        /// kit by proposal id, saves, and uploads each file.
        /// </summary>
        private async static System.Threading.Tasks.Task AdicionarAnexos(Kit kit, ParceiroRuralDataContext db, List<Anexo> anexos)
        {
            if (!anexos.Any())
            {
                return;
            }

            var idsAnexosNecessarios = anexos.Where(q => q.IdAnexoNecessario != null).Select(a => a.IdAnexoNecessario.Value).ToArray();
            KitAnexoBLL.ExcluirPropostaAnexosInvalidos(kit, db, idsAnexosNecessarios);

            var novosKitsAnexos = anexos.Select(anexo => new KitAnexo
            {
                IdKit = kit.IdProposta,
                Anexo = anexo
            }).ToList();

            db.KitAnexos.InsertAllOnSubmit(novosKitsAnexos);
            db.SubmitOverwrite();
            await ArquivoDeReferenciaHelper.UploadAsync(anexos.Select(q=>q.Arquivo));

        }

        /// <summary>
        /// Each required stamp is checked in turn, and the first missing one throws
        /// ExpectedException before anything changes. The method then loads the file, copies the
        /// current version into a HistoricoKit row, deletes the current attachment links, submits,
        /// uploads, and resets the kit for the next version.
        /// </summary>
        private async static System.Threading.Tasks.Task Versionar(Kit kit, ParceiroRuralDataContext db, Usuario usuario)
        {
            // A kit without a file keeps its version, stamps and attachment links.
            if(kit.ArquivoKit == null)
            {
                return;
            }

            if(kit.ContentType == null)
            {
                throw new ExpectedException("Não foi possível verificar o tipo de conteúdo do kit!");
            }

            if(kit.NomeArquivo == null)
            {
                throw new ExpectedException("Não foi possível verificar o nome do arquivo do kit!");
            }

            if(kit.DataImpresso == null)
            {
                throw new ExpectedException("O kit não foi impresso ainda!");
            }

            if(kit.DataKitLiberado == null)
            {
                throw new ExpectedException("O kit ainda não foi liberado!");
            }

            if(kit.IdColaboradorLiberou == null)
            {
                throw new ExpectedException("Não foi possível averiguar qual colaborador liberou o kit!");
            }

            if(kit.DataKitConcluido == null)
            {
                throw new ExpectedException("O kit ainda não foi concluído!");
            }

            if(kit.DataKitFinalizado == null)
            {
                throw new ExpectedException("O kit ainda não foi finalizado!");
            }

            if(kit.IdColaboradorConcluiu == null)
            {
                throw new ExpectedException("Não foi possível averiguar qual colaborador concluiu o kit!");
            }

            if(kit.IdColaboradorFinalizou == null)
            {
                throw new ExpectedException("Não foi possível averiguar qual colaborador finalizou o kit!");
            }

            if(kit.IdColaboradorImprimiu == null)
            {
                throw new ExpectedException("Não foi possível averiguar qual colaborador imprimiu o kit!");
            }

            // The file is loaded before its Binario is copied into the history row.
            await kit.ArquivoKit.CarregarAsync();

            HistoricoKit model = new HistoricoKit
            {
                DataImpresso = kit.DataImpresso.Value,
                DataKitConcluido = kit.DataKitConcluido.Value,
                DataKitFinalizado = kit.DataKitFinalizado.Value,
                DataKitLiberado = kit.DataKitLiberado.Value,
                IdColaboradorConcluiu = kit.IdColaboradorConcluiu.Value,
                IdColaboradorFinalizou = kit.IdColaboradorFinalizou.Value,
                IdColaboradorImprimiu = kit.IdColaboradorImprimiu.Value,
                IdColaboradorLiberou = kit.IdColaboradorLiberou.Value,
                IdKit = kit.IdProposta,
                Versao = kit.Versao,
                Data = kit.Data,
                IdColaborador = kit.IdColaborador,
                Binario = kit.ArquivoKit.Binario,
                ContentType = kit.ContentType,
                NomeArquivo = kit.NomeArquivo
            };

            // The history row keeps this version's attachment ids, and the links are then deleted,
            // so the new version starts with no attachments.
            model.HistoricoKitAnexos.AddRange(kit.KitAnexos.Select(k => new HistoricoKitAnexo { IdAnexo = k.IdAnexo }));

            db.HistoricoKits.InsertOnSubmit(model);
            db.KitAnexos.DeleteAllOnSubmit(kit.KitAnexos);
            // This submit saves the history row and the deletions. The reset below is saved by the
            // caller's later submit. For example, a kit at Versao 2 produces a history row with
            // Versao 2 and continues as Versao 3.
            db.SubmitChanges();
            await model.UploadAsync();


            kit.Data = DateTime.Now;
            kit.IdColaborador = usuario.Id;
            kit.DataImpresso = null;
            kit.DataKitConcluido = null;
            kit.DataKitFinalizado = null;
            kit.IdColaboradorConcluiu = null;
            kit.IdColaboradorFinalizou = null;
            kit.IdColaboradorImprimiu = null;
            kit.IdColaboradorLiberou = null;
            kit.DataKitLiberado = null;
            kit.ContentType = null;
            kit.NomeArquivo = null;
            kit.Versao++;
        }

        /// <summary>
        /// Returns null when no kit has that proposal id. Passing the caller's context keeps the
        /// kit tracked there, so that context's submit saves the edits.
        /// </summary>
        public static Kit Selecionar(int id, ParceiroRuralDataContext db = null)
        {
            db = db ?? BancoDados.GetDataContext();
            return db.Kits.FirstOrDefault(f => f.IdProposta == id);
        }

        public static void Impresso(int idProposta, Usuario usuario)
        {
            var db = BancoDados.GetDataContext();
            Kit model = Selecionar(idProposta, db);

            // && binds tighter than ||, so the method returns when the user holds none of the
            // three roles, or when a print date already exists. Only the first print is recorded.
            // The kit must exist.
            if(!usuario.Colaborador.ECriadorProposta() 
                && !usuario.Colaborador.EGerenteAdministrativoFinanceiro()
                && !usuario.Colaborador.EGerenteUnidadeAtendimento() 
                || model.DataImpresso != null)
            {
                return;
            }
            
            model.DataImpresso = DateTime.Now;
            model.IdColaboradorImprimiu = usuario.Id;
            db.SubmitChanges();
        }

        public static List<AnexoNecessario> AnexosNecessarios(Proposta proposta)
        {
            // Returns the required attachment types for both the Kit and the KitAdicional uses.
            return AnexoNecessarioBLL.ListarPorLocalUso(LocalUsoAnexo.Kit, LocalUsoAnexo.KitAdicional);
        }
    }
}

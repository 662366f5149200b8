using ParceiroRural.Domain.GerenciamentoDeArquivo;
using System;
using System.Collections.Generic;
using System.Linq;
using DraleVel.Enumeradores;
using TelroZa.Components;
using TelroZa.Context;
using TelroZa.Helpers;
using PrivatraUtil3;
using PrivatraUtil3.Linq;

namespace TelroZa.BLL
{
    public static class AnexoBLL
    {
        /// <summary>
        /// Seleciona o anexo e carrega o arquivo de forma assíncrona
        /// </summary>
        public static Anexo Selecionar(int id, ParceiroRuralDataContext db = null)
        {
            // Without a context, a fresh one is created; the returned entity is then tracked by
            // that new context, not the caller's.
            db = db ?? BancoDados.GetDataContext();
            var anexo = db.Anexos.FirstOrDefault(a => a.Id == id);
            if (anexo == null) return anexo;
            // The file load is started but not awaited, so the content may not be ready when the
            // attachment is returned.
            anexo.Arquivo.CarregarAsync();
            return anexo;
        }

        /// <summary>
        /// Lista os anexos que possivelmente podem ser utilizados em uma para o anexo necessário informado
        /// </summary>
        public static IQueryable<Anexo> ListarRepositorio(string busca, int idProposta, int idAnexoNecessario, out bool multiplo)
        {
            var db = BancoDados.GetDataContext();
            var proposta = db.Propostas.Load(idProposta, p => new { p.IdAssociado, p.IdTecnicoAgronomo });
            var anexoNecessario = db.AnexoNecessarios.Load(idAnexoNecessario, a => new { a.Id, a.Multiplo, a.LocalUsoAnexo });

            multiplo = anexoNecessario.Multiplo;

            bool analiseTecnica = false;
            IQueryable<int> idsAnexosIgnorar;
            // Attachments to exclude come from the link table matching the usage place: proposal
            // links for client and bank, analysis links for the agronomist.
            switch (anexoNecessario.LocalUsoAnexo)
            {
                case LocalUsoAnexo.Proposta:
                case LocalUsoAnexo.Garantia:
                    idsAnexosIgnorar = db.PropostaAnexos.Where(p => p.IdProposta == idProposta).Select(p => p.IdAnexo);
                    break;
                case LocalUsoAnexo.AnaliseTecnica:
                    analiseTecnica = true;
                    idsAnexosIgnorar = db.AnaliseTecnicaAnexos.Where(a => a.AnaliseTecnica.IdProposta == idProposta).Select(a => a.IdAnexo);
                    break;
                default:
                    return new List<Anexo>().AsQueryable();//Não vai ter nunca
            }

            var anexos = db.Anexos.Where(a =>
                a.IdAnexoNecessario == anexoNecessario.Id &&
                a.IdAssociado == proposta.IdAssociado &&
                (a.DataVencimento == null || a.DataVencimento >= DateTime.Today));

            if (idsAnexosIgnorar.Any())//redundante mas ajuda bastante o SQL pois se o trecho anterior existir no resultado, ele ignora o trecho abaixo
                anexos = anexos.Where(a => !idsAnexosIgnorar.Contains(a.Id));

            if (analiseTecnica)//Adiciona a comparação do técnico somente em caso de análise técnica
                anexos = anexos.Where(a => a.IdTecnicoAgronomo == proposta.IdTecnicoAgronomo);

            //Verifica se aplicou a busca
            if (!busca.IsNullOrWhiteSpace())
                anexos = anexos.Where(a => System.Data.Linq.SqlClient.SqlMethods.Like(a.NomeArquivo, busca.MakeLike()));

            // Attachments with a confirmed expiry come first, then the newest.
            return anexos
                .OrderByDescending(q => q.IdColaboradorCorroborouVencimento != null) //Ordena anexos que já foram corroborados
                .ThenByDescending(q => q.DataCriacao); //Ordena por data de criação
        }

        /// <summary>
        /// Deletes only attachments that can be excluded, together with their files. An id with no
        /// attachment yields null from Selecionar and fails in the filter, so every id must exist.
        /// </summary>
        public static void ExcluirSeNaoTiverVinculos(ParceiroRuralDataContext db, params int[] id)
        {
            var anexos = id.Select(i => Selecionar(i, db)).Where(anexo => anexo.CanBeExcluded(p => p.Arquivo)).ToList();
            if (!anexos.Any()) return;
            var ids = anexos.Select(a => a.Id);
            var arquivos = db.Arquivos.Where(a => ids.Contains(a.IdAnexo));
            // Files are removed from storage before their rows are marked for deletion; both rows
            // and attachments are committed in one SubmitChanges.
            arquivos.Excluir();
            db.Arquivos.DeleteAllOnSubmit(arquivos);
            db.Anexos.DeleteAllOnSubmit(anexos);
            db.SubmitChanges();
        }

        /// <summary>
        /// Copies expiry date and confirming collaborator from each given item onto the stored
        /// attachment. Ids that no longer exist are skipped.
        /// </summary>
        public static void AtualizarVencimento(List<Anexo> anexos, ParceiroRuralDataContext db = null)
        {
            db = db ?? BancoDados.GetDataContext();
            foreach (var anexo in anexos)
            {
                var a = db.Anexos.FirstOrDefault(q => q.Id == anexo.Id);
                if (a == null) continue; //Se o anexo n existir da continuidade para não quebrar a aplicação
                //Verifica se a data de vencimento permaneceu a mesma e verifica se o colaborador corroborou o vencimento
                if (a.DataVencimento == anexo.DataVencimento && a.IdColaboradorCorroborouVencimento != null) continue;
                a.DataVencimento = anexo.DataVencimento;
                //Independente deste o colaborador corroborou o vencimento ou não, atribui
                a.IdColaboradorCorroborouVencimento = anexo.IdColaboradorCorroborouVencimento;
            }
            db.SubmitChanges();
        }

        /// <summary>
        /// Silently does nothing when the id is not found; the name is stored as given, without
        /// validation.
        /// </summary>
        public static void RenomearArquivo(int id, string nome, ParceiroRuralDataContext db = null)
        {
            db = db ?? BancoDados.GetDataContext();
            var anexo = db.Anexos.FirstOrDefault(q => q.Id == id);
            if (anexo == null) return;
            anexo.NomeArquivo = nome;
            db.SubmitChanges();
        }

        /// <summary>
        /// Hiding is per user: it only adds a row for this user and leaves the attachment itself
        /// intact. Calling twice inserts a second row.
        /// </summary>
        public static void Suprimir(int id, int idUsuario)
        {
            var db = BancoDados.GetDataContext();
            db.AnexoSuprimidos.InsertOnSubmit(new AnexoSuprimido() { IdAnexo = id, IdUsuario = idUsuario });
            db.SubmitChanges();
        }

        public static List<int> ListarSuprimidas(int idUsuario)
        {
            return BancoDados.GetDataContext().AnexoSuprimidos.Where(q => q.IdUsuario == idUsuario).Select(q => q.IdAnexo).ToList();
        }
    }
}

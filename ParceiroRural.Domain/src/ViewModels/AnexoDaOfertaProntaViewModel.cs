/*
 * Carries one attachment of a ready offer, with file metadata, optional issue and due dates, and
 * the file content as Base64.
 */
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnexoDaOfertaProntaViewModel
    {
        public int Id { get; set; }

        public int IdOfertaPronta { get; set; }

        public int IdAnexoNecessario { get; set; }

        public string ContentType { get; set; }

        public string NomeArquivo { get; set; }

        public DateTime DataCriacao { get; set; }

        public DateTime? DataEmissao { get; set; }

        public DateTime? DataVencimento { get; set; }

        public string Base64 { get; set; }

        /// <summary>
        /// This name is kept apart from NomeArquivo, so the uploaded name and the stored name can
        /// differ.
        /// </summary>
        public string NomeDoArquivoEnviado { get; set; }
    }
}

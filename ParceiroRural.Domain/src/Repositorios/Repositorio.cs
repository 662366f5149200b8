using System;
using System.Collections.Generic;
using System.IO;
using ParceiroRural.Domain.Components;

namespace ParceiroRural.Domain.Repositorios
{
    /// <summary>
    /// Document of the repository. The file is stored by IFileStorageService under
    /// CaminhoDoArquivo (reference plus extension); Container, Reference, Extension, ContentType
    /// and Base64 are not columns.
    /// </summary>
    public class Repositorio : IBlob
    {
        private string _caminhoDoArquivo;
        private string _reference;
        private string _extension;

        public int Id { get; set; }
        public int IdCategoriaDoRepositorio { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public DateTime DataDoUpload { get; set; }

        /// <summary>
        /// With new content (Base64) the path is the new reference plus extension; otherwise the
        /// stored one.
        /// </summary>
        public string CaminhoDoArquivo
        {
            get => string.IsNullOrWhiteSpace(Base64) ? _caminhoDoArquivo : Reference + (Extension.StartsWith(".") ? Extension : "." + Extension);
            set => _caminhoDoArquivo = value;
        }

        public string Container => "Repositorio";
        public string Reference { get => _reference ?? Path.GetFileNameWithoutExtension(_caminhoDoArquivo); set => _reference = value; }
        public string Extension { get => _extension ?? Path.GetExtension(_caminhoDoArquivo); set => _extension = value; }
        public string ContentType { get; set; }
        public string Base64 { get; set; }
        public string Prefixo => "Repositorio";

        public virtual CategoriaDoRepositorio CategoriaDoRepositorio { get; set; }
        public virtual ICollection<CienteDoRepositorio> CientesDoRepositorio { get; set; } = new HashSet<CienteDoRepositorio>();
        public virtual ICollection<AcessoAoRepositorio> Acessos { get; set; } = new HashSet<AcessoAoRepositorio>();
    }
}

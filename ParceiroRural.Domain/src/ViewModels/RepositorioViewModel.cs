/*
 * Holds a repository entry's metadata, its category name and its access list, and also implements
 * IBlob so that the same object carries file content as Base64 together with its extension and
 * content type.
 */
using ParceiroRural.Domain.Components;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class RepositorioViewModel : IBlob
    {
        public int Id { get; set; }
        public int IdCategoriaDoRepositorio { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public DateTime DataDoUpload { get; set; }
        public bool AvisarColaboradores { get; set; }
        public string NomeDaCategoria { get; set; }
        public List<AcessoAoRepositorioViewModel> Acessos { get; set; } = new List<AcessoAoRepositorioViewModel>();

        /// <summary>
        /// Container and Prefixo are fixed to the same value and have no setter.
        /// </summary>
        public string Container => "Repositorio";
        public string Extension { get; set; }
        public string ContentType { get; set; }
        /// <summary>
        /// Each new instance gets a fresh random GUID string as Reference unless a caller
        /// overwrites it.
        /// </summary>
        public string Reference { get; set; } = Guid.NewGuid().ToString();
        public string Base64 { get; set; }
        public string Prefixo => "Repositorio";
    }

}

/*
 * Entity holding a city's environmental-responsibility declaration text and stored file path,
 * exposed as a blob through IBlob properties that Entity Framework does not map.
 */
using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.Gerais;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental
{
    public class DeclaracaoDeResponsabilidadeAmbiental : IBlob
    {
        public int IdCidade { get; set; }
        public string Complemento { get; set; }
        public string CaminhoDoArquivo { get; set; }

        #region Navigation Properties
        public virtual Cidade Cidade { get; set; }
        #endregion

        [NotMapped]
        public string Container => "DeclaracaoDeResponsabiliadeAmbiental";
        /// <summary>
        /// Reference and Extension split the path on dots: "modelo.pdf" gives "modelo" and "pdf",
        /// and a null path gives null for both.
        /// </summary>
        [NotMapped]
        public string Reference => CaminhoDoArquivo?.Split('.')[0];
        [NotMapped]
        public string Extension => CaminhoDoArquivo?.Split('.')[1];
        [NotMapped]
        public string ContentType { get; }
        [NotMapped]
        public string Base64 { get; set; }
        [NotMapped]
        public string Prefixo => "DeclaracaoDeResponsabilidadeAmbiental";
    }
}

/*
 * Describes an environmental responsibility declaration file stored through IBlob. Each new
 * instance generates its own GUID string as Reference, while Container and Prefixo are fixed
 * read-only strings shared by all instances.
 */
using ParceiroRural.Domain.Components;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class DeclaracaoDeResponsabilidadeAmbientalViewModel : IBlob
    {
        public string Reference { get; set; } = Guid.NewGuid().ToString();
        public int IdCidade { get; set; }
        public string Complemento { get; set; }
        public string Nome { get; set; }
        public string Uf { get; set; }
        public bool ExcluirArquivo { get; set; }
        public bool PossuiArquivo { get; set; }

        public string Container => "DeclaracaoDeResponsabiliadeAmbiental";

        public string Extension { get; set; }

        public string ContentType { get; set; }

        public string Base64 { get; set; }

        public string Prefixo => "DeclaracaoDeResponsabilidadeAmbiental";
    }
}

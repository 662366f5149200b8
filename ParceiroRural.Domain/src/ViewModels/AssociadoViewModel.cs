/*
 * Defines two member shapes. The full one holds contact details, document type, signature type,
 * unit name and exception data; the minimal one pairs an Id with a password.
 */
using ParceiroRural.Domain.Gerais.Enums;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AssociadoViewModel
    {
        public int Id { get; set; }
        public int IdUnidadeAtendimento { get; set; }
        /// <summary>
        /// IdUnidadeAtendimento is a plain int that defaults to 0 when unset, while IdCidade can be
        /// null.
        /// </summary>
        public int? IdCidade { get; set; }
        public string Nome { get; set; }
        public string ContaCorrente { get; set; }
        public string Documento { get; set; }
        public string Telefone { get; set; }
        public TipoDeDocumento TipoDocumento { get; set; }
        public DateTime DataAtualizado { get; set; }
        public string Celular { get; set; }
        public bool GostariaDeReceberInformacoesViaSms { get; set; }
        public TipoDeAssinatura TipoDeAssinatura { get; set; }
        public string NomeDaUnidadeDeAtendimento { get; set; }
        public bool TemOutraProposta { get; set; }
        /// <summary>
        /// Excecao starts null.
        /// </summary>
        public ExcecaoViewModel Excecao { get; set; }
    }

    public sealed class AssociadoComSenhaViewModel
    {
        public int Id { get; set; }
        public string Senha { get; set; }
    }
}

/*
 * Holds an associado's identity, contact, account and login data, with a required service unit, an
 * optional city and collections of proposals, guarantors, attachments and simplified renewals.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Excecoes;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Gerais
{
    public class Associado
    {
        public int Id { get; set; }
        public int IdUnidadeAtendimento { get; set; }
        /// <summary>
        /// Nullable, so an associado may have no city; Cidade is then null, unlike
        /// UnidadeDeAtendimento, whose IdCidade is required.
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
        public string Senha { get; set; }
        public DateTime? DataDeNascimento { get; set; }

        /// <summary>
        /// A new instance starts as NaoDefinido until a signature type is chosen.
        /// </summary>
        public TipoDeAssinatura TipoDeAssinatura { get; set; } =
            TipoDeAssinatura.NaoDefinido;

        public virtual UnidadeDeAtendimento UnidadeDeAtendimento { get; set; }
        public virtual Cidade Cidade { get; set; }
        public virtual Excecao Excecao { get; set; }

        /// <summary>
        /// The collections start as empty HashSets, so a new instance can take items without a null
        /// check.
        /// </summary>
        public virtual ICollection<Proposta> Propostas { get; set; } =
            new HashSet<Proposta>();

        public virtual ICollection<Avalista> Avalistas { get; set; } =
            new HashSet<Avalista>();

        public virtual ICollection<Anexo> Anexos { get; set; } =
            new HashSet<Anexo>();

        public virtual ICollection<RenovacaoSimplificada> RenovacoesSimplificadas { get; set; } =
            new HashSet<RenovacaoSimplificada>();
    }
}

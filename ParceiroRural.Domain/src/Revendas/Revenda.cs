/*
 * Holds a revenda entry: who sold it, the customer's name, document and account, an optional
 * proposta and unit, cancellation data, attachments and messages. The nullable IdProposta marks
 * whether a proposta exists yet, and GerenciadorDeMensagensDaRevenda uses that to decide who is
 * notified.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Propostas;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Revendas
{
    public class Revenda
    {
        public int Id { get; set; }
        public int? IdProposta { get; set; }
        public int? IdUnidadeAtendimento { get; set; }
        public int IdVendedor { get; set; }
        public int? IdUsuarioQueCancelou { get; set; }
        public DateTime DataDeCriacao { get; set; }
        public DateTime? DataDeCancelamento { get; set; }
        public string Nome { get; set; }
        public string Documento { get; set; }
        public string ContaCorrente { get; set; }
        public string Parecer { get; set; }
        public DateTime? DataDeEnvioParaAgencia { get; set; }

        public virtual Proposta Proposta { get; set; }
        public virtual Vendedor Vendedor { get; set; }
        public virtual Usuario UsuarioQueCancelou { get; set; }
        public virtual UnidadeDeAtendimento UnidadeDeAtendimento { get; set; }
        /// <summary>
        /// Both collections start as empty sets, so callers can enumerate or add without a null
        /// check on new instances.
        /// </summary>
        public virtual ICollection<RevendaAnexo> RevendasAnexo { get; set; } = new HashSet<RevendaAnexo>();
        public virtual ICollection<Mensagem> Mensagens { get; set; } = new HashSet<Mensagem>();
    }
}

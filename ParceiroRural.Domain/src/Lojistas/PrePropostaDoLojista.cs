/*
 * Holds a dealer's pre-proposal for a client, named and identified by document, from creation
 * through cancellation or a linked proposal, with its history, opinions, attachments and notices.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Lojistas.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Lojistas
{
    public class PrePropostaDoLojista
    {
        public int Id { get; set; }
        /// <summary>
        /// Null until a proposal exists; the message manager sends agency notices only while
        /// Proposta is null.
        /// </summary>
        public int? IdProposta { get; set; }
        /// <summary>
        /// Optional; when null the message manager falls back to the associate's unit.
        /// </summary>
        public int? IdUnidadeDeAtendimento { get; set; }
        public int IdLojista { get; set; }
        public int? IdAssociado { get; set; }
        public int? IdUsuarioQueCancelou { get; set; }
        /// <summary>
        /// Current status; each change can be kept as a HistoricoDaPrePropostaDoLojista row in
        /// Historicos.
        /// </summary>
        public StatusDaPrePropostaDoLojista Status { get; set; }
        public DateTime Data { get; set; }
        public DateTime? DataDeCancelamento { get; set; }
        public string Nome { get; set; }
        public string Documento { get; set; }
        public string ContaCorrente { get; set; }

        public virtual Proposta Proposta { get; set; }
        public virtual UnidadeDeAtendimento UnidadeDeAtendimento { get; set; }
        public virtual Lojista Lojista { get; set; }
        public virtual Associado Associado { get; set; }
        public virtual Usuario UsuarioQueCancelou { get; set; }
        public string Parecer { get; set; }
        /// <summary>
        /// Child collections start empty, so a new pre-proposal has them ready to add to.
        /// </summary>
        public virtual ICollection<HistoricoDaPrePropostaDoLojista> Historicos { get; set; } = new HashSet<HistoricoDaPrePropostaDoLojista>();
        public virtual ICollection<ParecerDoLojista> Pareceres { get; set; } = new HashSet<ParecerDoLojista>();
        public virtual ICollection<AnexoDaPrePropostaDoLojista> AnexosDaPrePropostaDoLojista { get; set; } = new HashSet<AnexoDaPrePropostaDoLojista>();
        public virtual ICollection<MensagemDaPrePropostaDoLojista> Mensagens { get; set; } = new HashSet<MensagemDaPrePropostaDoLojista>();
    }
}

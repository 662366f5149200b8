/*
 * Holds the digitation-cell analysis of one proposal: the creating collaborator, the SIAC note
 * number and its due date, notes and a manual-contracting flag. Three later steps (registration
 * update, operation registration, credit release) each have a nullable collaborator id and date.
 * The credit approval step has only a date. Each collaborator id has a matching navigation
 * property.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnalisesCelulaDigitacao
{
    public class AnaliseCelulaDigitacao
    {
        public int IdProposta { get; set; }
        public DateTime DataCriacao { get; set; }
        public int IdColaborador { get; set; }
        public string NumeroCedulaSiac { get; set; }
        public DateTime? VencimentoCedulaSiac { get; set; }
        public int? IdColaboradorAtualizouCadastro { get; set; }
        public DateTime? DataCadastroAtualizado { get; set; }
        public int? IdColaboradorCadastrouOperacao { get; set; }
        public DateTime? DataOperacaoCadastrada { get; set; }
        public DateTime? DataDaAprovacaoDeCredito { get; set; }
        public string Observacao { get; set; }
        public bool NecessarioContratacaoManual { get; set; }
        public DateTime? DataDaLiberacaoDeCredito { get; set; }
        public int? IdColaboradorQueLiberouCredito { get; set; }

        /// <summary>
        /// Starts as an empty HashSet, so a newly built analysis can take attachments without a
        /// null check.
        /// </summary>
        public virtual ICollection<AnaliseCelulaDigitacaoAnexo> AnalisesCelulaDigitacaoAnexo { get; set; } = new HashSet<AnaliseCelulaDigitacaoAnexo>();
        public virtual Proposta Proposta { get; set; }
        public virtual Colaborador Colaborador { get; set; }
        public virtual Colaborador ColaboradorAtualizouCadastro { get; set; }
        public virtual Colaborador ColaboradorCadastrouOperacao { get; set; }
        public virtual Colaborador ColaboradorQueLiberouCredito { get; set; }
    }
}

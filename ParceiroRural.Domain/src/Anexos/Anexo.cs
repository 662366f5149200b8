/*
 * Anexo holds one attachment: its file name and content type, creation, issue, expiry and
 * replacement dates, justification texts, and nullable foreign keys with matching navigation
 * properties to the requirement it meets, the associate, technician, collaborator, parent
 * attachment, registration analysis, replacing user, stored file and category. The collections
 * link one attachment to the proposals, analyses, kits, dossiers, Proagro and BNDES steps and
 * histories that use it. AnexosDevemSerValidos reads IdAnexoNecessario, NomeArquivo, DataEmissao,
 * DataVencimento, AnexoNecessario and AnalisesSuregAnexo, and
 * AnexosRejeitadosDevemSerApenasHistorico reads IdAnexo, so those members must be loaded before
 * either specification runs.
 */
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.AnexosDaMatricula;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosSuprimidos;
using ParceiroRural.Domain.Arquivos;
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Proagros;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.SegurosProagro;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Anexos
{
    public class Anexo
    {
        public int Id { get; set; }
        public int? IdUsuarioQueSubstituiuAnexo { get; set; }
        /// <summary>
        /// AnexosDevemSerValidos checks an attachment only if this has a value that matches one of
        /// the requirements passed to it; a null leaves the attachment out of every check there.
        /// </summary>
        public int? IdAnexoNecessario { get; set; }
        public int? IdAssociado { get; set; }
        public int? IdTecnicoAgronomo { get; set; }
        public int? IdColaboradorCorroborouVencimento { get; set; }
        /// <summary>
        /// AnexosRejeitadosDevemSerApenasHistorico accepts a rejected dossier attachment only when
        /// this has a value; a rejected attachment with null IdAnexo makes that check fail.
        /// </summary>
        public int? IdAnexo { get; set; }
        public int? IdAnaliseTecnicaMatricula { get; set; }
        public int? IdCategoriaDoAnexo { get; set; }
        /// <summary>
        /// AnexosDevemSerValidos tests this name with EndsWith(".pdf"), which is case-sensitive, so
        /// "laudo.PDF" counts as not pdf; a null name throws there.
        /// </summary>
        public string NomeArquivo { get; set; }
        public string ContentType { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime? DataDeSubstituicao { get; set; }
        /// <summary>
        /// A date later than today is reported as invalid emission when the requirement asks for
        /// emission on upload; a date equal to today passes.
        /// </summary>
        public DateTime? DataEmissao { get; set; }
        /// <summary>
        /// Checked only when the requirement asks for expiry: null is reported as not filled, and a
        /// date before today as expired, so a date equal to today still passes.
        /// </summary>
        public DateTime? DataVencimento { get; set; }
        public string Justificativa { get; set; }
        public string JustificativaBacenVencido { get; set; }

        /// <summary>
        /// Several validations in AnexosDevemSerValidos dereference this without a null check, so
        /// it must be loaded for each listed attachment.
        /// </summary>
        public virtual AnexoNecessario AnexoNecessario { get; set; }
        public virtual Associado Associado { get; set; }
        public virtual TecnicoAgronomo TecnicoAgronomo { get; set; }
        public virtual Colaborador ColaboradorCorroborouVencimento { get; set; }
        public virtual Anexo AnexoPai { get; set; }
        public virtual AnaliseTecnicaMatricula AnaliseTecnicaMatricula { get; set; }
        public virtual Usuario UsuarioQueSubstituiuAnexo { get; set; }
        public virtual Arquivo Arquivo { get; set; }
        public virtual CategoriaDoAnexo CategoriaDoAnexo { get; set; }

        /// <summary>
        /// Collections start as empty HashSet instances, so a new Anexo has none of them null
        /// unless a setter assigns null, and adding the same instance twice keeps one entry because
        /// Anexo declares no Equals override.
        /// </summary>
        public virtual ICollection<Anexo> HistoricoDeAnexos { get; set; } = new HashSet<Anexo>();

        public virtual ICollection<HistoricoDaPropostaAnexo> HistoricosDaProposta { get; set; } = new HashSet<HistoricoDaPropostaAnexo>();
        public virtual ICollection<HistoricoDaAnaliseTecnicaAnexo> HistoricosDaAnaliseTecnica { get; set; } = new HashSet<HistoricoDaAnaliseTecnicaAnexo>();
        public virtual ICollection<HistoricoAnaliseSuregAnexo> HistoricosDaAnaliseSureg { get; set; } = new HashSet<HistoricoAnaliseSuregAnexo>();
        public virtual ICollection<HistoricoKitAnexo> HistoricosDoKit { get; set; } = new HashSet<HistoricoKitAnexo>();

        public virtual ICollection<PropostaAnexo> PropostasAnexo { get; set; } = new HashSet<PropostaAnexo>();
        public virtual ICollection<AnaliseTecnicaAnexo> AnalisesTecnicaAnexo { get; set; } = new HashSet<AnaliseTecnicaAnexo>();
        /// <summary>
        /// AnexosDevemSerValidos counts an attachment as rejected if any of these entries has
        /// status Reprovado, whatever the status of the others.
        /// </summary>
        public virtual ICollection<AnaliseSuregAnexo> AnalisesSuregAnexo { get; set; } = new HashSet<AnaliseSuregAnexo>();
        public virtual ICollection<AnaliseCelulaDigitacaoAnexo> AnalisesCelulaDigitacaoAnexo { get; set; } = new HashSet<AnaliseCelulaDigitacaoAnexo>();
        public virtual ICollection<Resposta> Respostas { get; set; } = new HashSet<Resposta>();
        public virtual ICollection<RevendaAnexo> RevendasAnexo { get; set; } = new HashSet<RevendaAnexo>();
        public virtual ICollection<AnexoDaPrePropostaDoLojista> AnexosDaPrePropostaDoLojista { get; set; } = new HashSet<AnexoDaPrePropostaDoLojista>();
        public virtual ICollection<KitAnexo> KitsAnexo { get; set; } = new HashSet<KitAnexo>();
        public virtual ICollection<ParecerDoAnexoDoRecursoLiberado> PareceresDoAnexoDoRecursoLiberado { get; set; } = new HashSet<ParecerDoAnexoDoRecursoLiberado>();
        public virtual ICollection<ParecerDoAnexoDoDossie> PareceresDoAnexoDoDossie { get; set; } = new HashSet<ParecerDoAnexoDoDossie>();
        public virtual ICollection<AnexoSuprimido> AnexosSuprimidos { get; set; } = new HashSet<AnexoSuprimido>();
        public virtual ICollection<Proposta> Propostas { get; set; } = new HashSet<Proposta>();
        public virtual ICollection<ProagroAnexo> ProagrosAnexo { get; set; } = new HashSet<ProagroAnexo>();
        public virtual ICollection<ProagroSolicitacaoDesistenciaAnexo> ProagrosSolicitacaoDeDesistenciaAnexo { get; set; } = new HashSet<ProagroSolicitacaoDesistenciaAnexo>();
        public virtual ICollection<PendenciaAnexo> PendenciasDeAnexo { get; set; } = new HashSet<PendenciaAnexo>();
        public virtual ICollection<DocumentoDaFormalizacaoAnexo> DocumentosDaFormalizacaoAnexo { get; set; } = new HashSet<DocumentoDaFormalizacaoAnexo>();
        public virtual ICollection<AnexoPreFormalisticaBndes> AnexosPreFormalisticaBndes { get; set; } = new HashSet<AnexoPreFormalisticaBndes>();
        public virtual ICollection<ApontamentoDaPrimeiraAnaliseNaGopBndes> ApontamentosDaPrimeiraAnaliseNaGopBndes { get; set; } = new HashSet<ApontamentoDaPrimeiraAnaliseNaGopBndes>();
        public virtual ICollection<ApontamentoDaSegundaAnaliseNaGopBndes> ApontamentosDaSegundaAnaliseNaGopBndes { get; set; } = new HashSet<ApontamentoDaSegundaAnaliseNaGopBndes>();
        public virtual ICollection<AnexoDoSeguroProagro> AnexosDoSeguroProagro { get; set; } = new HashSet<AnexoDoSeguroProagro>();
        public virtual ICollection<RespostaDoCriador> RespostasDoCriador { get; set; } = new HashSet<RespostaDoCriador>();
        public virtual ICollection<AnexoDaMatricula> AnexosDaMatricula { get; set; } = new HashSet<AnexoDaMatricula>();
    }
}

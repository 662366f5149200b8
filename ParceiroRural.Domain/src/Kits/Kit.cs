/*
 * Current kit of a Proposta, keyed and looked up by IdProposta. Pairs of nullable date and
 * collaborator fields record release, completion, finalization, printing, electronic signature and
 * resource release. When a finalized kit is versioned, the release, completion, finalization and
 * print pairs plus file metadata are copied into a HistoricoKit and cleared, and Versao rises by
 * one.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Kits
{
    public class Kit
    {
        public int IdProposta { get; set; }
        public int IdColaborador { get; set; }
        public DateTime Data { get; set; }
        public int Versao { get; set; }
        public DateTime? DataKitLiberado { get; set; }
        public int? IdColaboradorLiberou { get; set; }
        public DateTime? DataKitConcluido { get; set; }
        public int? IdColaboradorConcluiu { get; set; }
        public DateTime? DataKitFinalizado { get; set; }
        public int? IdColaboradorFinalizou { get; set; }
        /// <summary>
        /// Versionar neither requires, copies nor clears this pair, the resource-release pair or
        /// StatusHibrido, so they carry into the next version.
        /// </summary>
        public DateTime? DataKitAssinaturaEletronicaFinalizado { get; set; }
        public int? IdColaboradorAssinaturaEletronicaFinalizou { get; set; }
        public string ContentType { get; set; }
        public string NomeArquivo { get; set; }
        public DateTime? DataImpresso { get; set; }
        public int? IdColaboradorImprimiu { get; set; }
        public DateTime? DataRecursoLiberado { get; set; }
        public int? IdColaboradorLiberouRecurso { get; set; }
        public StatusDaProposta? StatusHibrido { get; set; }
        public virtual Proposta Proposta { get; set; }
        public virtual Colaborador Colaborador { get; set; }
        public virtual ICollection<HistoricoKit> HistoricosDoKit { get; set; } = new HashSet<HistoricoKit>();
        public virtual ICollection<KitAnexo> KitsAnexo { get; set; } = new HashSet<KitAnexo>();
        public virtual ICollection<DossieFisico> DossiesFisicos { get; set; } = new HashSet<DossieFisico>();
        /// <summary>
        /// Versionar loads this to copy its bytes into the history and leaves it unchanged.
        /// </summary>
        public virtual ArquivoKit ArquivoKit { get; set; }
    }
}

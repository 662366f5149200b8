/*
 * Snapshot of one earlier Kit version: SalvadorDeKit.Versionar copies the kit's release,
 * completion, finalization and print dates and users, its version, file name, content type and
 * bytes into it, and HistoricoKitAnexos lists the kit's attachments at that moment. It is exposed
 * through IArquivoDeReferencia under folder "HistoricoKit", keyed by its own Id.
 */
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Kits
{
    public class HistoricoKit : IArquivoDeReferencia
    {
        int IArquivoDeReferencia.Id => Id;
        string IArquivoDeReferencia.Nome => NomeArquivo;
        string IArquivoDeReferencia.Pasta => "HistoricoKit";
        public string Prefixo => "HistoricoKit_";
        public int Id { get; set; }
        /// <summary>
        /// Versionar fills this with the Kit's IdProposta, since Kit is keyed by its proposal.
        /// </summary>
        public int IdKit { get; set; }
        public int IdColaborador { get; set; }
        public DateTime Data { get; set; }
        public int Versao { get; set; }
        public DateTime? DataKitLiberado { get; set; }
        public int? IdColaboradorLiberou { get; set; }
        public DateTime? DataKitConcluido { get; set; }
        public int? IdColaboradorConcluiu { get; set; }
        public DateTime? DataKitFinalizado { get; set; }
        public int? IdColaboradorFinalizou { get; set; }
        public string ContentType { get; set; }
        public string NomeArquivo { get; set; }
        public DateTime? DataImpresso { get; set; }
        public int? IdColaboradorImprimiu { get; set; }
        public byte[] Binario { get; set; }
        public virtual ICollection<HistoricoKitAnexo> HistoricoKitAnexos { get; set; } = new HashSet<HistoricoKitAnexo>();
        public virtual Kit Kit { get; set; }
    }
}

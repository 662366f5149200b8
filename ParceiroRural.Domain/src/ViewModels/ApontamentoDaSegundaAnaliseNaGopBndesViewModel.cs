/*
 * Has the same properties as the first-analysis finding but is a separate type; IdAnexo and
 * IdUsuarioQueAnexou are nullable, so a finding can exist without an attachment.
 */
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class ApontamentoDaSegundaAnaliseNaGopBndesViewModel
    {
        public int Id { get; set; }
        public int IdPreFormalisticaBndes { get; set; }
        public int IdUsuarioQueApontou { get; set; }
        public int? IdAnexo { get; set; }
        public int? IdUsuarioQueAnexou { get; set; }
        public string Parecer { get; set; }
        public DateTime Data { get; set; }
        public AnexoViewModel Anexo { get; set; }
    }
}

/*
 * Records one finding raised in the first BNDES analysis at GOP: who raised it, its opinion and
 * date, and an optional attachment with the user who uploaded it.
 */
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class ApontamentoDaPrimeiraAnaliseNaGopBndesViewModel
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

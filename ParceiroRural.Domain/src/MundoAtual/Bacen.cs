/*
 * Per-document Bacen amounts: BacenTotal, the BacenCusteioAte360 and BacenAcimaDe360 figures, and
 * their update time.
 */
using System;

namespace ParceiroRural.Domain.MundoAtual
{
    public sealed class Bacen
    {
        public int Id { get; set; }
        public string Documento { get; set; }
        public decimal BacenTotal { get; set; }
        public decimal BacenCusteioAte360 { get; set; }
        public decimal BacenAcimaDe360 { get; set; }
        public DateTime DataDeAtualizacao { get; set; }
    }
}

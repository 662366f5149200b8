using System;

namespace ParceiroRural.Domain.Hipotecas
{
    /// <summary>
    /// Prior lien (grau) registered on the mortgaged property.
    /// </summary>
    public class GrauDaHipoteca
    {
        public int Id { get; set; }
        public int IdHipoteca { get; set; }
        public int Grau { get; set; }
        public string Titulo { get; set; }
        public decimal Valor { get; set; }
        public DateTime? Vencimento { get; set; }
        public bool Liquidado { get; set; }

        public virtual Hipoteca Hipoteca { get; set; }
    }
}

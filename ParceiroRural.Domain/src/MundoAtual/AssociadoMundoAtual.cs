using System;

namespace ParceiroRural.Domain.MundoAtual
{
    /// <summary>
    /// Member snapshot keyed by account number. New properties must also be added to
    /// TO_JSON_CONSIDERINDO_OBJETOS_ANINHADOS, as noted below.
    /// </summary>
    public sealed class AssociadoMundoAtual
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string ContaCorrente { get; set; }
        public DateTime? AssociadoDesde { get; set; }
        public int Reciprocidades { get; set; }
        public decimal CapitalSocial { get; set; }
        public decimal LimiteCheque { get; set; }

        //Caso Atualize esse classe criando uma nova propriedade, atualize também o TO_JSON_CONSIDERINDO_OBJETOS_ANINHADOS
        public string Risco { get; set; }
    }
}

/*
 * Holds an exception entry for an associate, with its type as free text, an opinion text, a
 * decimal amount and the linked associate.
 */
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.Excecoes
{
    public class Excecao
    {
        public int IdAssociado { get; set; }

        public string TipoDeExcecao { get; set; }

        public string Parecer { get; set; }

        public decimal Valor { get; set; }

        public virtual Associado Associado { get; set; }
    }
}

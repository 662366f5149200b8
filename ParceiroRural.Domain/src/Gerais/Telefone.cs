/*
 * A phone number belonging to one Usuario, joined through IdUsuario.
 */
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Gerais
{
    public class Telefone
    {
        public int Id { get; set; }
        public int IdUsuario { get; set; }
        public string Numero { get; set; }
        public virtual Usuario Usuario { get; set; }
    }
}

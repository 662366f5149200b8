/*
 * One text for one user about one revenda. Data stays null until Baixar sets it.
 */
using System;

namespace ParceiroRural.Domain.Revendas
{
    public sealed class Mensagem
    {
        public int Id { get; set; }
        public int IdRevenda { get; set; }
        public int IdUsuario { get; set; }
        public string Texto { get; set; }
        public DateTime? Data { get; set; }
    }
}

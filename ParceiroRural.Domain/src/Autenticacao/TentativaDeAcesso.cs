/*
 * Record of an access attempt: an IP, a count and a timestamp, keyed by Id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Autenticacao
{
    public sealed class TentativaDeAcesso
    {
        public TentativaDeAcesso()
        {
        }

        [Key]
        public int Id { get; set; }

        public string Ip { get; set; }

        public int Quantidade { get; set; }

        public DateTime Data { get; set; }
    }
}

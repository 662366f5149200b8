/*
 * Reads and writes a proposal's status, which is stored as an int and compared with the
 * StatusDaProposta enum by casting in one direction or the other.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.Propostas.Enums;
using DraleVel.Models;

namespace DraleVel.Domain.Propostas
{
    public static class PropostaHelper
    {
        public static bool EstaEm(this IProposta proposta, StatusDaProposta estado)
        {
            return proposta.Status == (int) estado;
        }

        public static bool EstaEm(this IProposta proposta, IEnumerable<StatusDaProposta> estados)
        {
            // The stored int is cast to the enum, so a value outside the enum still compares and
            // just fails to match.
            return estados.Contains((StatusDaProposta) proposta.Status);
        }

        public static void SetStatus(this IProposta proposta, StatusDaProposta status)
        {
            proposta.Status = (int) status;
        }
    }
}

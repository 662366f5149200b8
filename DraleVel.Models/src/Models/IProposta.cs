/*
 * Proposal contract. Status is a settable int, and the checkout date, collaborator id and
 * collaborator together record who holds the proposal checked out.
 */
using System;

namespace DraleVel.Models
{
    public interface IProposta
    {
        int Id { get; }

        ITecnicoAgronomo TecnicoAgronomo { get; }
        IColaborador Colaborador { get; }
        IAnaliseCelulaDigitacao AnaliseCelulaDigitacao { get; }
        int Status { get; set; }

        DateTime? DataCheckout { get; set; }
        int? IdColaboradorCheckout { get; set; }
        IColaborador ColaboradorCheckout { get; set; }
    }
}

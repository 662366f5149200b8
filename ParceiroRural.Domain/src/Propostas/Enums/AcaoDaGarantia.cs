/*
 * Guarantee actions. SemAcao is 0, so default(AcaoDaGarantia) means no action.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Propostas.Enums;

public enum AcaoDaGarantia
{
    [Display(Name = "Sem ação")]
    SemAcao = 0,

    [Display(Name = "Solicitar matrícula")]
    SolicitarMatricula = 1,

    [Display(Name = "Solicitar avalista")]
    SolicitarAvalista = 2
}

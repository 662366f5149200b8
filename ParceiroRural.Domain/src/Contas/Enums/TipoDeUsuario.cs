/*
 * User roles with Portuguese display labels. The numbers are explicit and do not follow
 * declaration order: Coordenador is 8 but comes after GerenteDaAnaliseTecnica = 9, and the last
 * two jump to 60 and 61. Anything stored or compared therefore depends on these exact numbers and
 * not on position.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Contas.Enums
{
    public enum TipoDeUsuario
    {
        [Display(Name = "Criador de proposta")]
        CriadorProposta = 1,

        [Display(Name = "Gerente de agência")]
        GerenteUnidadeAtendimento = 2,

        [Display(Name = "Gerente administrativo e financeiro")]
        GerenteAdministrativoFinanceiro = 3,

        [Display(Name = "Analista da sede")]
        AnalistaSureg = 4,

        [Display(Name = "Responsável pela célula de digitação")]
        ResponsavelCelulaDigitacao = 5,

        [Display(Name = "Responsável pela célula de formalização")]
        ResponsavelCelulaFormalizacao = 6,

        [Display(Name = "Responsável pela análise da ASTEC")]
        ResponsavelPelaAnaliseTecnica = 7,

        [Display(Name = "Gerente da análise da ASTEC")]
        GerenteDaAnaliseTecnica = 9,

        /// <summary>
        /// Coordenador is the only member here without a Display attribute.
        /// </summary>
        Coordenador = 8,

        [Display(Name = "Responsável por lançar débitos de rateios")]
        ReponsavelPorLancarDebitoDeRateio = 10,

        [Display(Name = "Estagiário")]
        Estagiario = 11,

        [Display(Name = "Assessor de seguros")]
        AssessorDeSeguros = 12,

        [Display(Name = "Revenda")]
        Revenda = 13,

        [Display(Name = "Pode visualizar contador geral")]
        PodeVisualizarContadorGeral = 14,

        [Display(Name = "Lojista")]
        Lojista = 15,

        /// <summary>
        /// The value jumps from 15 to 60, so the range between them is unused.
        /// </summary>
        [Display(Name = "Gerente regional")]
        GerenteRegional = 60,

        [Display(Name = "Secretário")]
        Secretario = 61
    }
}

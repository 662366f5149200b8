/*
 * Lists where a required attachment is used. Each member carries a Display name for presentation
 * and exactly one LocalDeUsoGrupoBase-derived attribute that places it in a group: Proposta,
 * Proagro, Revenda, Dossiê or Lojista. Values are explicit and not sequential. Number 5 is
 * skipped, 20 to 22 are declared before 15, and 60 to 64 form a separate block. Members are
 * therefore identified by their numbers, not by declaration order.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.AnexosNecessarios.Enums
{
    public enum LocalDeUso
    {
        [LocalDeUsoProposta]
        [Display(Name="Garantia")]
        Garantia = 1,

        [LocalDeUsoProposta]
        [Display(Name="Proposta")]
        Proposta = 2,

        [LocalDeUsoProposta]
        [Display(Name = "Análise da ASTEC")]
        AnaliseTecnica = 3,

        [LocalDeUsoProposta]
        [Display(Name = "Kit")]
        Kit = 4,

        /// <summary>
        /// Proagro members are spread over 6, 7, 10 to 14 and 20 to 22.
        /// </summary>
        [LocalDeUsoProagro]
        [Display(Name = "Solicitação - área técnica")]
        EntregaAnexosSolicitacaoProagroAreaTecnica = 6,

        [LocalDeUsoProagro]
        [Display(Name = "Solicitação - sede")]
        EntregaAnexosSolicitacaoProagroSureg = 7,

        [LocalDeUsoProposta]
        [Display(Name = "Kit adicional")]
        KitAdicional = 8,

        [LocalDeUsoProposta]
        [Display(Name = "Célula de digitação")]
        CelulaDigitacao = 9,

        [LocalDeUsoProagro]
        [Display(Name="Laudo assinado")]
        ProagroLaudoAssinado = 10,

        [LocalDeUsoProagro]
        [Display(Name="Desistência")]
        DesistenciaDoProagro = 11,

        [LocalDeUsoProagro]
        [Display(Name="Súmula")]
        Sumula = 12,

        [LocalDeUsoProagro]
        [Display(Name = "Reenvio da súmula")]
        ReenvioSumula = 13,

        [LocalDeUsoProagro]
        [Display(Name = "Carta de defesa")]
        CartaDefesa = 14,

        [LocalDeUsoProagro]
        [Display(Name="Termo de desistência")]
        TermoDeDesistencia = 20,

        [LocalDeUsoProagro]
        [Display(Name = "Termo de desistência assinado")]
        TermoDeDesistenciaAssinado = 21,

        [LocalDeUsoProagro]
        [Display(Name = "Julgamento da CER")]
        JulgamentoDaCer = 22,

        /// <summary>
        /// Declared after 22 but numbered 15; the value, not the position, is what counts.
        /// </summary>
        [LocalDeUsoRevenda]
        [Display(Name = "Revenda")]
        Revenda = 15,

        /// <summary>
        /// Three members share the Dossiê group: 16, 17 and 18.
        /// </summary>
        [LocalDeUsoDossie]
        [Display(Name = "Dossiê BNDES")]
        DossieBndes = 16,

        [LocalDeUsoDossie]
        [Display(Name = "Dossiê")]
        Dossie = 17,

        [LocalDeUsoDossie]
        [Display(Name ="Documento para formalização")]
        DocumentoParaFormalizacao = 18,

        [LocalDeUsoLojista]
        [Display(Name = "Lojista")]
        Lojista = 19,

        /// <summary>
        /// Attribute order differs from the members above but carries no meaning; the group still
        /// comes from the LocalDeUsoProposta attribute.
        /// </summary>
        [Display(Name = "Proposta na sede")]
        [LocalDeUsoProposta]
        SuregProposta = 60,

        [Display(Name = "Análise de crédito")]
        [LocalDeUsoProposta]
        AnaliseDeCredito = 61,

        [Display(Name = "Forma de anexar")]
        [LocalDeUsoProposta]
        FormaDeAnexar = 62,

        [Display(Name = "Agroindústria")]
        [LocalDeUsoProposta]
        Agroindustria = 63,

        [Display(Name = "Outros")]
        [LocalDeUsoProposta]
        Outros = 64
    }
}

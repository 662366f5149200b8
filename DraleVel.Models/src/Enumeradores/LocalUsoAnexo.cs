/*
 * Places where an attachment is used. Each member carries exactly one group attribute derived from
 * LocalUsoGrupoBase, plus a Description. The groups are Proposta (1 to 4, 8, 9), Proagro (6, 7, 10
 * to 14), Revenda (15), Dossiê (16 to 18) and Lojista (19).
 */
using System.ComponentModel;
using DraleVel.Atributos;

namespace DraleVel.Enumeradores
{
    public enum LocalUsoAnexo
    {
        [LocalUsoProposta]
        [Description("Garantia")]
        Garantia = 1,

        [LocalUsoProposta]
        [Description("Proposta")]
        Proposta = 2,

        [LocalUsoProposta]
        [Description("Análise da ASTEC")]
        AnaliseTecnica = 3,

        [LocalUsoProposta]
        [Description("Kit")]
        Kit = 4,

        /// <summary>
        /// No member has the value 5. Casting 5 to this enum gives an unnamed value with neither a
        /// group attribute nor a Description.
        /// </summary>
        [LocalUsoProagro]
        [Description("Solicitação - Área Técnica")]
        EntregaAnexosSolicitacaoProagroAreaTecnica = 6,

        [LocalUsoProagro]
        [Description("Solicitação - Sede")]
        EntregaAnexosSolicitacaoProagroSureg = 7,

        /// <summary>
        /// KitAdicional (8) sits between Proagro values but belongs to the Proposta group, because
        /// membership comes from the attribute and not from the number.
        /// </summary>
        [LocalUsoProposta]
        [Description("Kit Adicional")]
        KitAdicional = 8,

        [LocalUsoProposta]
        [Description("Célula de Digitação")]
        CelulaDigitacao = 9,

        [LocalUsoProagro]
        [Description("Laudo Assinado")]
        ProagroLaudoAssinado = 10,

        [LocalUsoProagro]
        [Description("Desistência")]
        DesistenciaDoProagro = 11,

        [LocalUsoProagro]
        [Description("Súmula")]
        Sumula = 12,

        [LocalUsoProagro]
        [Description("Reenvio da Súmula")]
        ReenvioSumula = 13,

        [LocalUsoProagro]
        [Description("Carta de Defesa")]
        CartaDefesa = 14,
        
        [LocalUsoRevenda]
        [Description("Revenda")]
        Revenda = 15,

        [LocalUsoDossie]
        [Description("Dossiê BNDES")]
        DossieBndes = 16,
        
        [LocalUsoDossie]
        [Description("Dossiê")]
        Dossie = 17,
        
        [LocalUsoDossie]
        [Description("Documento para formalização")]
        DocumentoParaFormalizacao = 18,

        [LocalDeUsoLojista]
        [Description("Lojista")]
        Lojista = 19
    }
}

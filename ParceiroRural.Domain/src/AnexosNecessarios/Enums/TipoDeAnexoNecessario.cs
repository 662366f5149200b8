/*
 * Kinds of required attachment, with display names. Values run consecutively from 0 to 17, then
 * Proposta sits at 60. Matricula is 0, so an unset value equals Matricula.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.AnexosNecessarios.Enums
{
    public enum TipoDeAnexoNecessario
    {
        [Display(Name = "Matrícula")]
        Matricula = 0,
        [Display(Name = "Certidão Negativa de Débitos (CND)")]
        CertidaoNegativaDeDebitos = 1,
        [Display(Name = "Recibo do CAR")]
        ReciboDoCar = 2,
        [Display(Name = "ITR/NIRF")]
        ItrNirf = 3,
        [Display(Name = "Anuência")]
        Anuencia = 4,
        [Display(Name = "Dispensa do estado")]
        DispensaDoEstado = 5,
        [Display(Name = "Orçamento")]
        Orcamento = 6,
        [Display(Name = "Apólice do seguro")]
        ApoliceDoSeguro = 7,
        [Display(Name = "Licenciamento Ambiental")]
        LicenciamentoAmbiental = 8,
        [Display(Name = "Extrato da DAP")]
        ExtratoDaDap = 9,
        [Display(Name = "Laudo de Avaliação")]
        LaudoDeAvaliacao = 10,
        [Display(Name = "CCIR")]
        Ccir = 11,
        [Display(Name = "Demonstrativo do CAR")]
        DemonstrativoDoCar = 12,
        [Display(Name = "Projeto técnico")]
        ProjetoTecnico = 13,
        [Display(Name = "Vistoria prévia")]
        VistoriaPrevia = 14,
        [Display(Name = "Ficha sanitária")]
        FichaSanitaria = 15,
        /// <summary>
        /// Outros is the only member here without a Display attribute.
        /// </summary>
        Outros = 16,
        [Display(Name = "Imagem de perfil")]
        ImagemPerfil = 17,

        /// <summary>
        /// Breaks the consecutive range, like the 60-based members of StatusDoAnexo and
        /// TipoDeMatricula.
        /// </summary>
        [Display(Name = "Proposta")]
        Proposta = 60
    }
}

/*
 * Lists the SMS message kinds, each with a fixed integer and a Display label for its readable
 * text. The values are not consecutive: 2 has no member and the last member is 90. Keep each
 * number as it is when adding or reordering members.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Mensageria.Enums;

public enum TipoDeMensagemSms
{
    [Display(Name = "Criador ao salvar a proposta pela primeira vez")]
    CriadorAoSalvarAPropostaPelaPrimeiraVez = 1,

    [Display(Name = "Criador ao enviar a proposta para sede")]
    CriadorAoEnviarAPropostaParaSureg = 3,

    [Display(Name = "Sede ao liberar o KIT")] 
    SuregAoLiberarOKit = 4,

    [Display(Name = "Sede devolve a proposta para correção")]
    SuregDevolveAPropostaParaCorrecao = 5,

    [Display(Name = "Sede devolve a proposta para correção na agência")]
    SuregDevolveAPropostaParaCorrecaoNaAgencia = 6,

    [Display(Name = "Sede devolve a proposta para correção do técnico")]
    SuregDevolveAPropostaParaCorrecaoDoTecnico = 7,

    [Display(Name = "Nova renovação simplificada criada pelo aplicativo")]
    NovaRenovacaoSimplificadaCriadaPeloAplicativo = 8,

    /// <summary>
    /// A lookup of the Display attribute returns this label, not the member name.
    /// </summary>
    [Display(Name = "Sede devolve a proposta para a análise da ASTEC")]
    AprovarNaFinca = 90
}

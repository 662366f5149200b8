/*
 * Declares Portuguese display labels for the properties of an attachment requirement, using
 * DisplayName attributes from System.ComponentModel. The class holds no logic. Its string and bool
 * properties exist only to carry these attributes, so each property's name and type are what tie a
 * label to what it describes.
 */
using System.ComponentModel;

namespace TelroZa.Context
{
    /// <summary>
    /// Sealed, so these label declarations cannot be extended by subclassing.
    /// </summary>
    public sealed class AnexoNecessarioMetadata
    {
        [DisplayName("Descrição")]
        public string Descricao { get; set; }

		[DisplayName("Dica ao Anexar")] 
        public string DicaAoAnexar { get; set; }

		[DisplayName("Dica para o Analista")] 
        public string DicaParaOAnalista { get; set; }

		[DisplayName("Deve ser anexado ao Kit")] 
        public string DeveSerAnexadoAoKit { get; set; }

		[DisplayName("Deve ser anexado a impressão do pdf composto do proagro")] 
        public string DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro { get; set; }

		[DisplayName("Solicitar quando o Associado for Empregador")] 
        public string SolicitarQuandoEmpregador { get; set; }

		[DisplayName("Solicitar justificativa caso Bacen vencido")] 
        public string SolicitarJustificativaBacenVencido { get; set; }

        [DisplayName("Obrigatório")] 
        public string Obrigatorio { get; set; }

        [DisplayName("Local de Uso")] 
        public string LocalUso { get; set; }

        [DisplayName("Múltiplo")] 
        public string Multiplo { get; set; }

        /// <summary>
        /// From here to the end the properties are bool, whereas every property above is string.
        /// </summary>
        [DisplayName("Anexo deve ser um PDF")]
        public bool ObrigatorioPdf { get; set; }

        [DisplayName("Adicionar código da proposta quando o anexo for um PDF")]
        public bool AdicionarCodigoPropostaQuandoPdf { get; set; }

        [DisplayName("Enviar durante a integração")]
        public bool EnviarDuranteIntegracao { get; set; }

        [DisplayName("Solicitar emissão")]
        public bool SolicitarEmissaoAoCadastrar { get; set; }

        [DisplayName("Solicitar vencimento")]
        public bool SolicitarVencimentoAoCadastrar { get; set; }

        [DisplayName("Visivel na célula de digitação")]
        public bool VisivelNaCelulaDeDigitacao { get; set; }
    }
}

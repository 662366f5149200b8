/*
 * Describes a required attachment and its rules. It holds texts for contracting, hints for the
 * uploader and the analyst, where it is used, and flags for when it is requested, mandatory, sent
 * during integration or put into kits. It also holds an optional substitute, the attachments
 * already sent, and lists of related required attachments, guarantee types, loan types,
 * registrations and fields.
 */
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnexoNecessarioViewModel
    {
        public int Id { get; set; }

        /// <summary>
        /// Both links to other required attachments are optional ids. AnexoNecessarioSubstituto
        /// holds the substitute's list data.
        /// </summary>
        public int? IdAnexoNecessario { get; set; }

        public int? IdAnexoNecessarioSubstituto { get; set; }

        public string Descricao { get; set; }

        public string DescricaoParaContratacao { get; set; }

        public string DicaAoAnexar { get; set; }

        public string DicaParaOAnalista { get; set; }

        public string PalavrasChaves { get; set; }

        public LocalDeUso LocalUso { get; set; }

        public bool Multiplo { get; set; }

        public bool SolicitarVencimentoAoCadastrar { get; set; }

        public bool SolicitarQuandoEmpregador { get; set; }

        public bool SolicitarJustificativaBacenVencido { get; set; }

        public bool Obrigatorio { get; set; }

        /// <summary>
        /// Ativo and Excluido are separate flags, so an item can be inactive without being deleted,
        /// or the other way round.
        /// </summary>
        public bool Ativo { get; set; }

        public bool Excluido { get; set; }

        public int Ordem { get; set; }

        /// <summary>
        /// A nullable number of years, so null is kept apart from an explicit 0.
        /// </summary>
        public int? AnosVencimento { get; set; }

        public bool ObrigatorioPdf { get; set; }

        public bool AdicionarCodigoPropostaQuandoPdf { get; set; }

        public bool EnviarDuranteIntegracao { get; set; }

        public bool DeveSerAnexadoAoKit { get; set; }

        public bool DeveSerAnexadoAoKitAssinaturaEletronica { get; set; }

        public bool DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro { get; set; }

        public bool VisivelNaCelulaDeDigitacao { get; set; }

        public bool SolicitarEmissaoAoCadastrar { get; set; }

        public bool SolicitarValorDaComprovacao { get; set; }

        public bool DicaEmAlertaParaDossie { get; set; }

        public bool ApresentarIndividualmenteNoKit { get; set; }

        public bool Finame { get; set; }

        public bool DeveCopiarAoDuplicar { get; set; }

        public AnexoNecessarioListViewModel AnexoNecessarioSubstituto { get; set; }

        /// <summary>
        /// This array has no initializer, so it is null until assigned, unlike the lists below.
        /// </summary>
        public AnexoViewModel[] Anexos { get; set; }

        /// <summary>
        /// Each list starts empty, so an unassigned list reads as empty and callers can add items
        /// without checking for null.
        /// </summary>
        public List<AnexoNecessarioListViewModel> AnexosNecessarios { get; set; } = new List<AnexoNecessarioListViewModel>();

        public List<TipoDeGarantiaViewModel> TiposDeGarantia { get; set; } = new List<TipoDeGarantiaViewModel>();

        public List<TipoDeEmprestimoViewModel> TiposDeEmprestimo { get; set; } = new List<TipoDeEmprestimoViewModel>();

        public List<AnaliseTecnicaMatriculaViewModel> AnaliseTecnicaMatriculas { get; set; } = new List<AnaliseTecnicaMatriculaViewModel>();

        public List<CamposViewModel> Campos { get; set; } = new List<CamposViewModel>();
    }
}

/*
 * Configuration entity describing one kind of required attachment. It holds display and hint
 * texts, its place of use (LocalUso), and many boolean switches for when it is requested or
 * included. It also has relations to loan and guarantee types, groupings, pending items, dynamic
 * fields and stored attachments. Two nullable keys make it self-referencing: IdAnexoNecessario
 * gives a parent (AnexoNecessarioPai), and IdAnexoNecessarioSubstituto gives a replacement
 * (AnexoNecessarioSubstituto). The collections AnexosNecessarios and AnexosNecessariosSubstituidos
 * hold the entries on the other side of those links.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.PendenciasDeAnexo;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnexosNecessarios
{
    public class AnexoNecessario
    {
        public int Id { get; set; }
        /// <summary>
        /// Nullable: null leaves the entry without a parent.
        /// </summary>
        public int? IdAnexoNecessario { get; set; }
        /// <summary>
        /// Nullable: null means no replacement entry is set.
        /// </summary>
        public int? IdAnexoNecessarioSubstituto { get; set; }
        public string Descricao { get; set; }
        public string DescricaoParaContratacao { get; set; }
        public string DicaAoAnexar { get; set; }
        public string DicaParaOAnalista { get; set; }
        public string PalavrasChaves { get; set; }
        /// <summary>
        /// Holds a LocalDeUso value; the member chosen also determines the group through its
        /// attribute.
        /// </summary>
        public LocalDeUso LocalUso { get; set; }
        public bool Multiplo { get; set; }
        public bool SolicitarEmissaoAoCadastrar { get; set; }
        public bool SolicitarVencimentoAoCadastrar { get; set; }
        public bool SolicitarQuandoEmpregador { get; set; }
        public bool SolicitarJustificativaBacenVencido { get; set; }
        public bool Obrigatorio { get; set; }
        /// <summary>
        /// Ativo and Excluido are separate stored flags, so an entry can carry any combination of
        /// the two.
        /// </summary>
        public bool Ativo { get; set; }
        public bool Excluido { get; set; }
        public int Ordem { get; set; }
        /// <summary>
        /// Nullable, so an entry may have no years value at all.
        /// </summary>
        public int? AnosVencimento { get; set; }
        public bool ObrigatorioPdf { get; set; }
        public bool AdicionarCodigoPropostaQuandoPdf { get; set; }
        public bool EnviarDuranteIntegracao { get; set; }
        public bool DeveSerAnexadoAoKit { get; set; }
        public bool DeveSerAnexadoAoKitAssinaturaEletronica { get; set; }
        public bool DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro { get; set; }
        public bool VisivelNaCelulaDeDigitacao { get; set; }
        public bool SolicitarValorDaComprovacao { get; set; }
        public bool DicaEmAlertaParaDossie { get; set; }
        public bool ApresentarIndividualmenteNoKit { get; set; }
        /// <summary>
        /// Nullable, so not every entry carries a TipoDeAnexoNecessario.
        /// </summary>
        public TipoDeAnexoNecessario? Tipo { get; set; }
        public bool Finame { get; set; }
        public bool DeveCopiarAoDuplicar { get; set; }
        public bool FluxoAntigo { get; set; }


        public virtual AnexoNecessario AnexoNecessarioPai { get; set; }
        public virtual AnexoNecessario AnexoNecessarioSubstituto { get; set; }
        /// <summary>
        /// Virtual navigation properties let Entity Framework proxies load them lazily. Each
        /// collection starts as an empty set, but the public setters allow replacing it.
        /// </summary>
        public virtual ICollection<Campo> Campos { get; set; } = new HashSet<Campo>();
        public virtual ICollection<Anexos.Anexo> Anexos { get; set; } = new HashSet<Anexos.Anexo>();
        /// <summary>
        /// Inverse sides of the two self-references above.
        /// </summary>
        public virtual ICollection<AnexoNecessario> AnexosNecessarios { get; set; } = new HashSet<AnexoNecessario>();
        public virtual ICollection<AnexoNecessario> AnexosNecessariosSubstituidos { get; set; } = new HashSet<AnexoNecessario>();
        public virtual ICollection<AnexoNecessarioTipoGarantia> AnexoNecessarioTiposDeGarantia { get; set; } = new HashSet<AnexoNecessarioTipoGarantia>();
        public virtual ICollection<AnexoNecessarioTipoEmprestimo> AnexoNecessarioTiposDeEmprestimo { get; set; } = new HashSet<AnexoNecessarioTipoEmprestimo>();
        public virtual ICollection<AgrupamentoDeAnexoNecessario> AgrupamentosDeAnexoNecessario { get; set; } = new HashSet<AgrupamentoDeAnexoNecessario>();
        public virtual ICollection<PendenciaDeAnexoNecessario> Pendencias { get; set; } = new HashSet<PendenciaDeAnexoNecessario>();
    }
}

/*
 * Carries the settings of one required-attachment definition as a mutable data object with no
 * behavior: settable strings, flags, counts, two enum-typed fields and three id arrays. The class
 * applies no validation or cross-field rules, so any combination of values can be set.
 */
using System;
using ParceiroRural.Domain.AnexosNecessarios.Enums;

namespace ParceiroRural.Domain.ViewModels.AnexosNecessario;

public class AnexoNecessarioRequest
{
    public int Id { get; set; }
    /// <summary>
    /// Both links are nullable, so a request may leave either one unset, and null stays distinct
    /// from 0.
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
    public bool Ativo { get; set; }
    public bool Excluido { get; set; }
    public int Ordem { get; set; }
    /// <summary>
    /// Nullable, so null leaves the number of years unset, which differs from 0.
    /// </summary>
    public int? AnosVencimento { get; set; }
    public bool ObrigatorioPdf { get; set; }
    public bool AdicionarCodigoPropostaQuandoPdf { get; set; }
    public bool EnviarDuranteIntegracao { get; set; }
    public bool DeveSerAnexadoAoKit { get; set; }
    public bool DeveSerAnexadoAoKitAssinaturaEletronica { get; set; }
    public bool DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro { get; set; }
    /// <summary>
    /// The three id arrays start as empty arrays, so a request built without them yields
    /// zero-length arrays rather than null, though a setter can still assign null.
    /// </summary>
    public int[] IdsDeAnexosNecessarios { get; set; } = [];
    public int[] IdsDeTiposDeGarantia { get; set; } = [];
    public int[] IdsDeTiposDeEmprestimo { get; set; } = [];
    public bool VisivelNaCelulaDeDigitacao { get; set; }
    public bool SolicitarEmissaoAoCadastrar { get; set; }
    public bool SolicitarValorDaComprovacao { get; set; }
    /// <summary>
    /// Nullable, unlike LocalUso above, which always holds an enum value and falls back to the
    /// enum's default when never set.
    /// </summary>
    public TipoDeAnexoNecessario? Tipo { get; set; }
    public bool DicaEmAlertaParaDossie { get; set; }
    public bool ApresentarIndividualmenteNoKit { get; set; }
    public bool Finame { get; set; }
    public bool DeveCopiarAoDuplicar { get; set; }
    public bool FluxoAntigo { get; set; }
}

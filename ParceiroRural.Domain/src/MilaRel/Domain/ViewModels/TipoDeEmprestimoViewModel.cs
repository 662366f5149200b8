/*
 * Flattens a domain TipoDeEmprestimo into a mutable record of plain values, flags and enums that
 * holds no reference back to the entity. Converter is the builder shown here. It copies each
 * property by name and turns both child collections into new lists of view models. It also reads
 * each exception code's related TipoDeCultura, so callers must load those related objects along
 * with the entity before converting.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;
using ParceiroRural.Domain.Gerais.Enums;

namespace ParceiroRural.Domain.ViewModels;

/// <summary>
/// Being a record, instances compare by value, but the two collection properties compare by
/// reference. Two view models converted from the same entity therefore differ, because each call
/// builds its own lists.
/// </summary>
public record TipoDeEmprestimoViewModel
{
    public int Id { get; set; }
    public string Descricao { get; set; }
    public string Codigo { get; set; }
    public string Composicao { get; set; }
    public bool JurosAnual { get; set; }
    public decimal Juros { get; set; }
    public decimal JurosInadimplencia { get; set; }
    public int Prazo { get; set; }
    /// <summary>
    /// Nullable values such as this one, JurosMinimo, Enquadramento and
    /// FinalidadeDoTipoDeEmprestimo are copied through unchanged, so a null on the entity stays
    /// null here.
    /// </summary>
    public int? IdIndexadorJuros { get; set; }
    public int IdAnalise { get; set; }
    public TipoDeRecurso TipoDeRecurso { get; set; }
    /// <summary>
    /// Filled from a separate entity property, not derived from TipoDeRecurso, so the two values
    /// can differ.
    /// </summary>
    public TipoDeRecurso TipoDeRecursoParaApresentacaoNaContratacao { get; set; }
    public decimal? JurosMinimo { get; set; }
    public bool Ativo { get; set; }
    public bool NecessitaAutorizacaoPagamentoInsumos { get; set; }
    public bool UsadoNoCadastroDeProdutividade { get; set; }
    public bool PodeAcionarProagro { get; set; }
    public bool Bndes { get; set; }
    public bool BndesPessoaJuridica { get; set; }
    public bool SolicitarCultura { get; set; }
    public bool SolicitarAnaliseTecnica { get; set; }
    public bool Pronamp { get; set; }
    public bool Pronaf { get; set; }
    public bool RenovacaoSimplificada { get; set; }
    public bool CedulaDeProdutorRural { get; set; }
    public bool CedulaDeProdutorRuralJuridica { get; set; }
    public bool JurosLivre { get; set; }

    public bool MonitorarPrazoParaLiberarOperacao { get; set; }

    public bool PodeAutomatizar { get; set; }

    public bool DeveEnviarEmailParaAutomacao { get; set; }

    public TipoDeOperacao TipoDeOperacao { get; set; }

    public Enquadramento? Enquadramento { get; set; }

    public FinalidadeDoTipoDeEmprestimo? FinalidadeDoTipoDeEmprestimo { get; set; }

    /// <summary>
    /// Each element carries NomeDoTipoDeCultura, copied from the related culture's Descricao. This
    /// saves consumers a second lookup by IdTipoDeCultura.
    /// </summary>
    public ICollection<CodigoDeExcecaoPelaCulturaViewModel> CodigosDeExcecaoPelaCultura { get; set; }

    public ICollection<FinalidadeViewModel> Finalidades { get; set; }

    /// <summary>
    /// Enumerable.Select throws ArgumentNullException if either entity collection is null. A null
    /// TipoDeCultura on any exception code throws NullReferenceException during ToList. ToList
    /// makes new lists of new elements, so later edits to the view model's lists or items do not
    /// reach the entity. An entity with two Finalidades, for example, yields a two-element list
    /// whose items copy Id, IdTipoEmprestimo, Nome and Codigo.
    /// </summary>
    public static TipoDeEmprestimoViewModel Converter(TiposDeEmprestimos.TipoDeEmprestimo tipoDeEmprestimo)
        => new()
        {
            Id = tipoDeEmprestimo.Id,
            Descricao = tipoDeEmprestimo.Descricao,
            Codigo = tipoDeEmprestimo.Codigo,
            Composicao = tipoDeEmprestimo.Composicao,
            JurosAnual = tipoDeEmprestimo.JurosAnual,
            Juros = tipoDeEmprestimo.Juros,
            JurosInadimplencia = tipoDeEmprestimo.JurosInadimplencia,
            Prazo = tipoDeEmprestimo.Prazo,
            IdIndexadorJuros = tipoDeEmprestimo.IdIndexadorJuros,           
            TipoDeRecurso = tipoDeEmprestimo.TipoDeRecurso,
            TipoDeRecursoParaApresentacaoNaContratacao = tipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao,
            JurosMinimo = tipoDeEmprestimo.JurosMinimo,
            Ativo = tipoDeEmprestimo.Ativo,
            NecessitaAutorizacaoPagamentoInsumos = tipoDeEmprestimo.NecessitaAutorizacaoPagamentoInsumos,
            UsadoNoCadastroDeProdutividade = tipoDeEmprestimo.UsadoNoCadastroDeProdutividade,
            PodeAcionarProagro = tipoDeEmprestimo.PodeAcionarProagro,
            Bndes = tipoDeEmprestimo.Bndes,
            BndesPessoaJuridica = tipoDeEmprestimo.BndesPessoaJuridica,
            SolicitarCultura = tipoDeEmprestimo.SolicitarCultura,
            SolicitarAnaliseTecnica = tipoDeEmprestimo.SolicitarAnaliseTecnica,
            Pronamp = tipoDeEmprestimo.Pronamp,
            Pronaf = tipoDeEmprestimo.Pronaf,
            RenovacaoSimplificada = tipoDeEmprestimo.RenovacaoSimplificada,
            CedulaDeProdutorRural = tipoDeEmprestimo.CedulaDeProdutorRural,
            CedulaDeProdutorRuralJuridica = tipoDeEmprestimo.CedulaDeProdutorRuralJuridica,
            JurosLivre = tipoDeEmprestimo.JurosLivre,
            MonitorarPrazoParaLiberarOperacao = tipoDeEmprestimo.MonitorarPrazoParaLiberarOperacao,
            PodeAutomatizar = tipoDeEmprestimo.PodeAutomatizar,
            DeveEnviarEmailParaAutomacao = tipoDeEmprestimo.DeveEnviarEmailParaAutomacao,
            TipoDeOperacao = tipoDeEmprestimo.TipoDeOperacao,
            Enquadramento = tipoDeEmprestimo.Enquadramento,
            FinalidadeDoTipoDeEmprestimo = tipoDeEmprestimo.FinalidadeDoTipoDeEmprestimo,

            CodigosDeExcecaoPelaCultura = tipoDeEmprestimo.CodigosDeExcecaoPelaCultura.Select(q =>
                new CodigoDeExcecaoPelaCulturaViewModel()
                {
                    Id = q.Id,
                    IdTipoDeEmprestimo = q.IdTipoDeEmprestimo,
                    IdTipoDeCultura = q.IdTipoDeCultura,
                    Codigo = q.Codigo,
                    NomeDoTipoDeCultura = q.TipoDeCultura.Descricao
                }).ToList(),

            Finalidades = tipoDeEmprestimo.Finalidades.Select(q =>
                new FinalidadeViewModel
                {
                    Id = q.Id,
                    IdTipoEmprestimo = q.IdTipoEmprestimo,
                    Nome = q.Nome,
                    Codigo = q.Codigo
                }).ToList(),
        };
}

/*
 * Copies a TipoDeEmprestimo into a flat record: its id, description, boolean flags and two
 * TipoDeRecurso values, with each property taken from the source property of the same name.
 */
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;

namespace ParceiroRural.Domain.ViewModels.Propostas;

/// <summary>
/// Because this is a record, two instances compare equal when all eleven properties hold equal
/// values.
/// </summary>
public sealed record TipoDeEmprestimoDaPropostaEditadaViewModel
{
    public int Id { get; set; }
    public string Descricao { get; set; }
    public bool SolicitarCultura { get; set; }
    public bool SolicitarAnaliseTecnica { get; set; }
    public TipoDeRecurso TipoDeRecurso { get; set; }
    public bool PodeAcionarProagro { get; set; }
    public bool CedulaDeProdutorRural { get; set; }
    public bool CedulaDeProdutorRuralJuridica { get; set; }
    public bool NecessitaAutorizacaoPagamentoInsumos { get; set; }
    public bool JurosLivre { get; set; }
    /// <summary>
    /// This is kept apart from TipoDeRecurso, so the two values can differ for the same loan type.
    /// </summary>
    public TipoDeRecurso TipoDeRecursoParaApresentacaoNaContratacao { get; set; }
    
    public static TipoDeEmprestimoDaPropostaEditadaViewModel Converter(TiposDeEmprestimos.TipoDeEmprestimo tipoDeEmprestimo)
    {
        // A null loan type returns null, so callers get no half-filled model.
        if (tipoDeEmprestimo == null)
            return null;
        
        // Each property is set one to one from the source, so a new field needs both a property
        // above and an assignment here, or it stays at its default.
        return new TipoDeEmprestimoDaPropostaEditadaViewModel
        {
            Id = tipoDeEmprestimo.Id,
            Descricao = tipoDeEmprestimo.Descricao,
            SolicitarCultura = tipoDeEmprestimo.SolicitarCultura,
            SolicitarAnaliseTecnica = tipoDeEmprestimo.SolicitarAnaliseTecnica,
            TipoDeRecurso = tipoDeEmprestimo.TipoDeRecurso,
            PodeAcionarProagro = tipoDeEmprestimo.PodeAcionarProagro,
            CedulaDeProdutorRural = tipoDeEmprestimo.CedulaDeProdutorRural,
            CedulaDeProdutorRuralJuridica = tipoDeEmprestimo.CedulaDeProdutorRuralJuridica,
            NecessitaAutorizacaoPagamentoInsumos = tipoDeEmprestimo.NecessitaAutorizacaoPagamentoInsumos,
            JurosLivre = tipoDeEmprestimo.JurosLivre,
            TipoDeRecursoParaApresentacaoNaContratacao = tipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao,
        };
    }
}

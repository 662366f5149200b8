/*
 * Bundles an edited proposal, its list of units and loosely typed enums, dropdowns, settings and
 * keywords into a single response object.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels.Propostas;

public class InformacaoDePropostaResponse
{
    public PropostaEditadaRequest Proposta { get; set; }
    /// <summary>
    /// Starts as an empty list, so units can be added without a null check.
    /// </summary>
    public List<UnidadeDeAtendimentoRequest> Unidades { get; set; } = new List<UnidadeDeAtendimentoRequest>();
    public object Enums { get; set; }
    public object Dropdowns { get; set; }
    public object Configuracoes { get; set; }
    public object[] PalavrasChavesDosAnexosNecessarios { get; set; }
    public string VersaoFormatada { get; set; }
    public string Instrucoes { get; set; }
}

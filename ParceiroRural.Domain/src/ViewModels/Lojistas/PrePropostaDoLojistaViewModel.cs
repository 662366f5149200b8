/*
 * Plain data holder for a retailer's pre-proposal. Every member is a settable auto-property except
 * TipoDeDocumento, which is recomputed from Documento on each read.
 */
using System;
using ParceiroRural.Domain.Lojistas.Enums;

namespace ParceiroRural.Domain.ViewModels.Lojistas;

public sealed class PrePropostaDoLojistaViewModel
{
    public int Id { get; set; }
    public int? IdProposta { get; set; }
    public int? IdUnidadeDeAtendimento { get; set; }
    public int IdLojista { get; set; }
    public int? IdAssociado { get; set; }
    public int? IdUsuarioQueCancelou { get; set; }
    public StatusDaPrePropostaDoLojista Status { get; set; }
    public DateTime Data { get; set; }
    public DateTime? DataDeCancelamento { get; set; }
    public string Nome { get; set; }
    public string Documento { get; set; }
    public string ContaCorrente { get; set; }

    // CPF 1 ou CNPJ = 2
    public int TipoDeDocumento
    {
        get
        {
            // A null Documento or one exactly 14 characters long gives 1. Any other length gives
            // 2, so an 11-character document yields 2.
            return Documento == null ? 1 : Documento.Length == 14 ? 1 : 2;
        }
    }
    public AssociadoViewModel Associado { get; set; }
    public string Parecer { get; set; }

    public bool ResponsavelPeloUltimoParecer { get; set; }
}

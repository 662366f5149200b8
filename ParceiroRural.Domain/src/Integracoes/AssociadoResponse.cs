/*
 * Record with one optional date, which stays null when no update date is supplied.
 */
using System;

namespace ParceiroRural.Domain.Integracoes;

public sealed record AssociadoResponse
{
    public DateTime? DataDeAtualizacaoCadastro { get; set; }
}

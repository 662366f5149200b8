/*
 * Turns a service unit into a checkbox item, marking it as selected when its Id appears in a given
 * set of chosen ids.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.ViewModels.UnidadesDeAtendimento;

public sealed record UnidadeDeAtendimentoCheckboxResponse
{
    public int Id { get; set; }
    public string Nome { get; set; }
    public bool Selecionado { get; set; }

    /// <summary>
    /// ids must not be null. Contains scans it on each call unless the concrete type offers a
    /// faster lookup; for example, ids {3, 7} with unit Id 7 gives Selecionado true.
    /// </summary>
    public static UnidadeDeAtendimentoCheckboxResponse Converter(
        UnidadeDeAtendimento unidadeDeAtendimento,
        IEnumerable<int> ids
    )
    {
        return new UnidadeDeAtendimentoCheckboxResponse
        {
            Id = unidadeDeAtendimento.Id,
            Nome = unidadeDeAtendimento.Nome,
            Selecionado = ids.Contains(unidadeDeAtendimento.Id),
        };
    }
}

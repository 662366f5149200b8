/*
 * Holds one history entry and its attachment analyses, grouped by required attachment.
 * ConverterParaAnonimo returns the same data as an anonymous object. In that object the dictionary
 * is replaced by a sequence of pairs, each with AnexoNecessario and AnalisesDoAnexo.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.ViewModels.Historicos;

public sealed record HistoricoViewModel
{
    public HistoricoViewModel()
    {
    }

    public string EnviadoPor { get; set; }
    public DateTime Data { get; set; }
    public string Observacao { get; set; }
    public bool Apresentar { get; set; }
    public string Html { get; set; }
    public Dictionary<AnexoNecessarioDoHistoricoViewModel, AnaliseDoAnexoDoHistoricoViewModel[]> AgrupamentosDeAnexo { get; set; }

    /// <summary>
    /// A null AgrupamentosDeAnexo makes Select throw ArgumentNullException here. The projection of
    /// each pair runs lazily, only when the result is enumerated.
    /// </summary>
    public object ConverterParaAnonimo()
    {
        return new
        {
            EnviadoPor,
            Data,
            Observacao,
            Apresentar,
            Html,
            AgrupamentosDeAnexo = AgrupamentosDeAnexo.Select(agrupamento => new
            {
                AnexoNecessario = agrupamento.Key,
                AnalisesDoAnexo = agrupamento.Value
            })
        };
    }
}

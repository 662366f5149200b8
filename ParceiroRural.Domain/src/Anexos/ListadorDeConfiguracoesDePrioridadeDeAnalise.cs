/*
 * Returns the priority configurations for attachment statuses, first making sure each
 * StatusDoAnexo value has a stored row. Missing statuses are inserted with color 000000 and
 * priority 1 and saved before the query is returned, so this read can write to the database.
 */
using System.Linq;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Anexos;

internal sealed class ListadorDeConfiguracoesDePrioridadeDeAnalise : IListadorDeConfiguracoesDePrioridadeDeAnalise
{
    private readonly IParceiroRuralContext _context;

    public ListadorDeConfiguracoesDePrioridadeDeAnalise(IParceiroRuralContext context)
        => _context = context;

    public IQueryable<ConfiguracaoPrioridadeAnalise> Consultar()
    {
        // verifica se a as configurações está de acordo com a enum StatusDoAnexo
        var todas = typeof(StatusDoAnexo).GetEnumValues().Cast<StatusDoAnexo>().ToArray();
        // Loads the stored statuses into memory; with enum values A, B and C and only A stored,
        // rows for B and C are added.
        var existentes = _context.ConfiguracoesPrioridadeAnalise.Select(c => c.StatusAnexo).ToArray();
        var faltando = todas.Except(existentes).ToArray();

        if (faltando.Any())
        {
            var configuracoesFaltando = faltando.Select(s => new ConfiguracaoPrioridadeAnalise
            {
                StatusAnexo = s,
                Cor = "000000",
                Prioridade = 1
            });
            _context.ConfiguracoesPrioridadeAnalise.AddRange(configuracoesFaltando);
            _context.SaveChanges();
        }

        return _context.ConfiguracoesPrioridadeAnalise;
    }
}

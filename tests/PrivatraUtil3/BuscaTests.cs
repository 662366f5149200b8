/*
 * Checks MakeLike, which trims the typed text and joins its words into a pattern with % before,
 * between and after them, and then matches that pattern with Like. It also checks that PagedList
 * reads one page of a query and reports the totals.
 */
using System.Linq;
using PrivatraUtil3;
using Xunit;

namespace Tests.PrivatraUtil3
{
    // The register searches (cities, loan types, agronomists…) turn the typed text into a LIKE pattern.
    public class BuscaTests
    {
        [Fact]
        public void MakeLike_casa_as_palavras_em_qualquer_posicao()
        {
            // Extra spaces collapse into single separators. The words must appear in the typed
            // order, so 'Silva Joao' fails, while letter case is ignored.
            var padrao = "  joao  silva ".MakeLike();
            Assert.Equal("%joao%silva%", padrao);
            Assert.True("JOÃO? não: Joao da Silva".Like(padrao));
            Assert.False("Silva Joao".Like(padrao));
        }

        [Fact]
        public void PagedList_le_a_pagina_pedida_e_conta_o_total()
        {
            // Pages count from 1, so page 3 of size 10 over 1 to 25 starts at item 21 and holds
            // the last five.
            var pagina = new PagedList<int>(Enumerable.Range(1, 25).AsQueryable(), 3, 10);
            Assert.Equal(new[] { 21, 22, 23, 24, 25 }, pagina.ToArray());
            Assert.Equal(25, pagina.TotalRegistros);
            Assert.Equal(3, pagina.TotalPaginas);
            Assert.False(pagina.TemProximaPagina);
        }
    }
}

/*
 * Exports the proposals still in edit status to an Excel workbook returned as bytes. They are
 * filtered by optional creation-date bounds, by what the requesting user may see, and by an
 * optional service unit. All filters are composed onto one query, which runs when the foreach
 * enumerates it, and each proposal becomes one row under an eleven-column header.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq;
using OfficeOpenXml;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDePropostasCriadasENaoSubmetidas : IRelatorioDePropostasCriadasENaoSubmetidas
    {
        private readonly IParceiroRuralContext _context;
        public RelatorioDePropostasCriadasENaoSubmetidas(IParceiroRuralContext context) => _context = context;
        public byte[] Gerar(int idColaborador, DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento)
        {
            // First throws if no user has this id, so an unknown idColaborador ends the report
            // with an exception instead of an empty sheet.
            var usuario = _context.Usuarios.First(q => q.Id == idColaborador);
            var propostas = _context.Propostas.Where(q => q.Status == StatusDaProposta.Edicao);
            // TruncateTime drops the time of day on both sides, so the bounds are inclusive by
            // whole day: a proposal created at 23:59 on the final day still passes the dataFinal
            // test.
            if (dataInicial.HasValue)
                propostas = propostas.Where(q =>
                    DbFunctions.TruncateTime(dataInicial) <= DbFunctions.TruncateTime(q.DataCriacao));
            if (dataFinal.HasValue)
                propostas = propostas.Where(q =>
                    DbFunctions.TruncateTime(q.DataCriacao) <= DbFunctions.TruncateTime(dataFinal.Value));
            // Creators see only the proposals they created, and managers see the proposals of the
            // units linked to their user. Any other user gets no role restriction.
            if (UsuarioHelper.EhCriador(usuario))
                propostas = propostas.Where(q => q.IdColaborador == idColaborador);
            else if (UsuarioHelper.EhGerente(usuario))
            {
                // The unit ids come from the loaded user's links, and the query keeps proposals
                // whose unit is among them. A manager with no linked units gets no rows.
                var idsUnidadeDeAtendimento = usuario.UsuariosUnidadeDeAtendimento.Select(q => q.IdUnidadeAtendimento);
                propostas = propostas.Where(q => idsUnidadeDeAtendimento.Contains(q.IdUnidadeAtendimento));
            }

            // This is applied on top of the role filter, so a manager asking for a unit outside
            // their own gets no rows.
            if (idUnidadeDeAtendimento.HasValue)
                propostas = propostas.Where(q => q.IdUnidadeAtendimento == idUnidadeDeAtendimento.Value);

            using (var package = new ExcelPackage())
            {
                var planilha = package.Workbook.Worksheets.Add("Propostas");

                var linha = 1;
                var coluna = 1;


                planilha.Cells[linha, coluna, linha, coluna + 11].Style.Font.Bold = true;
                planilha.Cells[linha, coluna, linha, coluna + 11].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                planilha.Cells[linha, coluna++].Value = "Regional";
                planilha.Cells[linha, coluna++].Value = "Agência";
                planilha.Cells[linha, coluna++].Value = "Nº Proposta";
                planilha.Cells[linha, coluna++].Value = "Associado";
                planilha.Cells[linha, coluna++].Value = "Conta corrente";
                planilha.Cells[linha, coluna++].Value = "Cultura";
                planilha.Cells[linha, coluna++].Value = "Unidade de medida";
                planilha.Cells[linha, coluna++].Value = "Quantidade solicitada";
                planilha.Cells[linha, coluna++].Value = "Técnico";
                planilha.Cells[linha, coluna++].Value = "E-mail";
                planilha.Cells[linha, coluna++].Value = "Garantia";

                foreach (var proposta in propostas)
                {
                    linha++;
                    coluna = 1;

                    planilha.Cells[linha, coluna++].Value = proposta.UnidadeDeAtendimento.Regiao.Nome;
                    planilha.Cells[linha, coluna++].Value = proposta.UnidadeDeAtendimento.Nome;
                    planilha.Cells[linha, coluna++].Value = proposta.Id;
                    planilha.Cells[linha, coluna++].Value = proposta.Associado.Nome;
                    planilha.Cells[linha, coluna++].Value = proposta.Associado.ContaCorrente;
                    // Culture is the proposal's own culture or, failing that, the parent culture
                    // of its subculture. With neither, the cell holds an empty string.
                    planilha.Cells[linha, coluna++].Value = (proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura)?.Descricao ?? "";
                    planilha.Cells[linha, coluna++].Value = (proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura)?.UnidadeMedida ?? "";
                    planilha.Cells[linha, coluna++].Value = proposta.QuantidadeUnidadeMedida;
                    // With no technician assigned, these two cells get null and stay empty.
                    planilha.Cells[linha, coluna++].Value = proposta.TecnicoAgronomo?.Usuario.Nome;
                    planilha.Cells[linha, coluna++].Value = proposta.TecnicoAgronomo?.Usuario.Email;
                    // All guarantee descriptions go into one cell, separated by commas. A proposal
                    // without guarantees gets an empty string.
                    planilha.Cells[linha, coluna++].Value = string.Join(", ", proposta.Garantias.Select(g => g.TipoDeGarantia.Descricao));
                }

                for (int col = 1; col <= coluna; col++)
                    planilha.Column(col).AutoFit();

                return package.GetAsByteArray();
            }
        }
    }
}

/*
 * Exports an Excel sheet listing proposal attachments whose due date falls in an optional period,
 * scoped by the requesting user's profile. Gerar stores the period, the service-unit filter and
 * the loaded user in fields, then calls Filtrar. Filtrar reads those fields to build a map from
 * each proposal to its in-period attachments, so the fields must be set before the call. The sheet
 * gets a header row and one row per attachment with a due date. The technician columns appear only
 * when the user is not a technician.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using IronBug.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeAnexosAVencer : IRelatorioDeAnexosAVencer
    {
        private readonly IParceiroRuralContext _context;
        private DateTime? _dataInicial;
        private DateTime? _dataFinal;
        private int? _idUnidadeDeAtendimento;
        private Usuario _usuario;
        /// <summary>
        /// Filled by Filtrar and read by Gerar; holds only proposals left with at least one
        /// attachment.
        /// </summary>
        private Dictionary<Proposta, IEnumerable<Anexo>> _anexosAgrupadoPorProposta;

        public RelatorioDeAnexosAVencer(IParceiroRuralContext context)
        {
            _context = context;
        }
        public byte[] Gerar(int idUsuario, DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento)
        {
            _idUnidadeDeAtendimento = idUnidadeDeAtendimento;
            _dataFinal = dataFinal;
            _dataInicial = dataInicial;
            // The user loaded here decides the query scope in Filtrar, plus the status text and
            // the columns in the sheet.
            _usuario = _context.Usuarios.Find(idUsuario);

            Filtrar();

            using (ExcelPackage package = new ExcelPackage())
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Anexos próximos do vencimento");
                // Row 1 holds the headers; data rows start at 2 because row is incremented before
                // each one.
                int row = 1;
                int col = 1;
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Regional", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Agência", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Nº Proposta", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Status", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Associado", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Conta corrente", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Criador", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                // This condition must match the one in the data loop, or data cells would sit
                // under the wrong headers: with the technician columns there are 12 columns,
                // without them 10.
                if (!_usuario.EhTecnico())
                {
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], "Nome do técnico", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], "E-mail do técnico", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                }
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Tipo do anexo", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Anexo", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Vencimento", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);

                foreach(var kvp in _anexosAgrupadoPorProposta)
                {
                    var proposta = kvp.Key;
                    // Attachments without a due date are skipped here; they can reach this point
                    // because the period predicate lets them through when both bounds are null.
                    foreach(var anexo in kvp.Value.Where(q => q.DataVencimento.HasValue))
                    {
                        row++;
                        col = 1;
                        ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.UnidadeDeAtendimento.Regiao.Nome, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                        ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.UnidadeDeAtendimento.Nome, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                        ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.Id, false, false, false, ExcelHorizontalAlignment.Right, ExcelVerticalAlignment.Center);
                        ExcelRangeHelper.Value(sheet.Cells[row, col++], PropostaHelper.StatusPropostaDescricao(proposta, _usuario), false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                        ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.Associado.Nome, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                        ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.Associado.ContaCorrente, false, false, false, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center);
                        ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.Colaborador.Usuario.Nome, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                        if (!_usuario.EhTecnico())
                        {
                            ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.TecnicoAgronomo?.Usuario.Nome, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                            ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.TecnicoAgronomo?.Usuario.Email, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                        }
                        ExcelRangeHelper.Value(sheet.Cells[row, col++], anexo.AnexoNecessario.Descricao, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                        ExcelRangeHelper.Value(sheet.Cells[row, col++], anexo.NomeArquivo, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);
                        ExcelRangeHelper.Value(sheet.Cells[row, col++], anexo.DataVencimento, false, false, false, ExcelRangeHelper.DateTimeFormat.Date, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center);
                    }
                }

                // After the loops col is one past the last column written, e.g. 13 for the
                // 12-column layout, and this loop runs up to that index, bolding and centering
                // header cells and autofitting each column.
                for (int i = 1; i <= col; i++)
                {
                    ExcelStyle style = sheet.Cells[1, i].Style;
                    style.Font.Bold = true;
                    style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    sheet.Column(i).AutoFit();
                }

                return package.GetAsByteArray();
            }
        }

        /// <summary>
        /// Builds the proposal query from the user's profile, then merges two sources of
        /// attachments per proposal: those linked directly to the proposal and those of its
        /// technical analysis, each filtered by the period predicate.
        /// </summary>
        private void Filtrar()
        {
            var dicionario = new Dictionary<Proposta, IEnumerable<Anexo>>();
            var query = _context.Propostas.AsQueryable();
            if (_usuario.EhTecnico())
            {
                var tecnico = _usuario.TecnicoAgronomo;
                // Technicians see only proposals assigned to them, matched by their user id.
                query = query.Where(q => q.IdTecnicoAgronomo == tecnico.IdUsuario);
            }
            // Only collaborators get the service-unit filter, the creator unit restriction and the
            // directly linked proposal attachments; other users get only technical-analysis
            // attachments.
            if (_usuario.EhColaborador())
            {
                if(_idUnidadeDeAtendimento.HasValue)
                {
                    query = query.Where(q => q.IdUnidadeAtendimento == _idUnidadeDeAtendimento);
                }
                if (_usuario.EhCriador())
                {
                    // A creator is limited to proposals in the units linked to the user; this adds
                    // to the optional unit filter, so a requested unit outside the user's list
                    // yields no proposals.
                    var idsUnidades = _usuario.UsuariosUnidadeDeAtendimento.Select(q => q.IdUnidadeAtendimento).ToList();
                    query = query.Where(q => idsUnidades.Contains(q.IdUnidadeAtendimento));
                }

                // AddRangeNewOnly is called with proposals as keys. When a proposal already has an
                // entry from this first pass, the later technical-analysis pass appends its
                // attachments to that entry.
                dicionario.AddRangeNewOnly(query.ToDictionary(proposta => proposta,
                                                              proposta => proposta.PropostaAnexos.Select(q => q.Anexo)
                                                                                                 .Where(PredicateAnexosNoPeriodo())));
            }

            // Runs the query again with every filter added above and pairs each proposal with its
            // in-period technical-analysis attachments, or with an empty list when it has no
            // analysis.
            foreach (var item in query.ToDictionary(proposta => proposta,
                                                              proposta => proposta.AnaliseTecnica?.AnalisesTecnicaAnexo.Select(q => q.Anexo)
                                                                                                 .Where(PredicateAnexosNoPeriodo()) ?? new List<Anexo>()))
            {
                IEnumerable<Anexo> existentes;
                // Concatenates with the entry from the first pass when there is one, so a
                // collaborator's proposal lists its direct attachments first, then its analysis
                // ones.
                dicionario[item.Key] = dicionario.TryGetValue(item.Key, out existentes) ? existentes.Concat(item.Value) : item.Value;
            }

            // Proposals with no combined attachments inside the period are dropped so they produce
            // no rows.
            _anexosAgrupadoPorProposta = dicionario.Where(q => q.Value.Any())
                                                   .ToDictionary(q => q.Key, q => q.Value);
        }

        /// <summary>
        /// Both bounds are inclusive and a null bound leaves that side open: an attachment due on
        /// the start date or on the end date passes, one due a day after the end does not. A null
        /// due date fails any set bound, since lifted comparisons with null are false. The fields
        /// are read each time the function runs.
        /// </summary>
        private Func<Anexo, bool> PredicateAnexosNoPeriodo()
        {
            return new Func<Anexo, bool>((Anexo q) => ((_dataInicial == null || _dataInicial <= q.DataVencimento) &&
                                                       (_dataFinal == null || _dataFinal >= q.DataVencimento)));
        }
    }
}

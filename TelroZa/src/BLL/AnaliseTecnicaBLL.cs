/*
 * Keeps the version history of a proposal's technical analysis and lists the attachments it
 * requires. Versionar copies the current analysis, its attachments and its registrations into a
 * new history record, then resets the live analysis for the next version. The insert is only
 * queued, so the caller must submit the context. VincularHistoricos later sets the proposal
 * history id on the analysis and on any history records that still lack one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraleVel.Enumeradores;
using TelroZa.Context;

namespace TelroZa.BLL
{
    public static class AnaliseTecnicaBLL
    {
        internal static HistoricoAnaliseTecnica Versionar(Proposta proposta, ParceiroRuralDataContext db)
        {
            var at = proposta.AnaliseTecnica;
            // The snapshot must be built before the resets further down, because they overwrite
            // Versao, DataCriacao and the fields copied here.
            HistoricoAnaliseTecnica historicoAnaliseTecnica = new HistoricoAnaliseTecnica()
            {
                IdAnaliseTecnica = at.IdProposta,
                Versao = at.Versao,
                DataCriacao = at.DataCriacao,
                DataPlantio = at.DataPlantio,
                Empregador = at.Empregador,
                Observacao = at.Observacao,
                IdHistoricoProposta = at.IdHistoricoProposta,
                DataEnviadoSureg = at.DataEnviadoSureg
            };
            // Attachments are copied by id only, so the history points at the same Anexo rows as
            // the live analysis.
            historicoAnaliseTecnica.HistoricoAnaliseTecnicaAnexos.AddRange(at.AnaliseTecnicaAnexos.Select(a => new HistoricoAnaliseTecnicaAnexo() { IdAnexo = a.IdAnexo }));
            // Registration data comes from the proposal and is copied by value, so later edits to
            // a Matricula do not change the history. Each Matricula and its Oficio must be loaded
            // and non-null.
            historicoAnaliseTecnica.HistoricoAnaliseTecnicaMatriculas.AddRange(proposta.AnaliseTecnicaMatriculas
                .Select(a => new HistoricoAnaliseTecnicaMatricula() 
                {
                    AreaFinanciada = a.AreaFinanciada, 
                    NumeroMatricula = a.Matricula.Numero,
                    OficioDescricao = a.Matricula.Oficio.Descricao,
                    AreaTotal = a.Matricula.AreaTotal,
                    DataCriacao = a.Matricula.DataCriacao,
                    DescricaoDoImovelBeneficiado = a.DescricaoDoImovelBeneficiado
                }));
            db.HistoricoAnaliseTecnicas.InsertOnSubmit(historicoAnaliseTecnica);

            // For example, a snapshot stored as version 2 leaves the live analysis at version 3,
            // with no note, proposal history or send date.
            at.Versao++;
            at.DataCriacao = DateTime.Now;
            at.Observacao = null;
            at.IdHistoricoProposta = null;
            at.DataEnviadoSureg = null;

            return historicoAnaliseTecnica;
        }

        internal static void VincularHistoricos(AnaliseTecnica analiseTecnica, HistoricoProposta historicoProposta)
        {
            analiseTecnica.IdHistoricoProposta = historicoProposta.Id;
            // Only history records with a null IdHistoricoProposta are updated. Records already
            // linked to an earlier proposal history keep their link.
            analiseTecnica.HistoricoAnaliseTecnicas.Where(h => h.IdHistoricoProposta == null).ToList().ForEach(h => h.IdHistoricoProposta = historicoProposta.Id);
        }

        /// <summary>
        /// Retorna os locais de uso
        /// </summary>
        /// <returns></returns>
        public static LocalUsoAnexo[] LocaisDeUso()
        {
            return new[] { LocalUsoAnexo.AnaliseTecnica };
        }

        /// <summary>
        /// Retorna a lista de anexos necessários para o tipo de empréstimo informado
        /// </summary>
        /// <param name="idTipoEmprestimo"></param>
        /// <returns></returns>
        public static List<AnexoNecessario> AnexosNecessarios(int idTipoEmprestimo)
        {
            // The loan type narrows the list only when some attachment is linked to it. Otherwise
            // every active attachment for this location is returned.
            return BLL.AnexoNecessarioBLL.ListarPorLocalUso(idTipoEmprestimo, LocaisDeUso());
        }
    }
}

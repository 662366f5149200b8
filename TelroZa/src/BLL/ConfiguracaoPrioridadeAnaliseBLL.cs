/*
 * Keeps one priority and colour configuration row per StatusAnexo value and joins it with enum
 * select-list items. Listar fills in any missing rows with defaults before returning, so reading
 * configurations may write to the database. ListarStatusAnexo calls Listar and pairs each
 * selectable status with its colour and priority.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using DraleVel.Enumeradores;
using TelroZa.Context;
using TelroZa.Models;
using PrivatraUtil3;

namespace TelroZa.BLL
{
    public static class ConfiguracaoPrioridadeAnaliseBLL
    {
        public static List<ConfiguracaoPrioridadeAnalise> Listar()
        {
            var db = BancoDados.GetDataContext();

            // Every StatusAnexo value as an int, compared below with the values already stored to
            // find the ones still missing.
            var statusAnexo = ((StatusAnexo[])Enum.GetValues(typeof(StatusAnexo))).Cast<int>().ToList();
            var statusAnexoJaSalvos = db.ConfiguracaoPrioridadeAnalises.Select(a => (int)a.StatusAnexo).ToList();
            var statusAnexosNaoCriados = statusAnexo.Except(statusAnexoJaSalvos).ToList();

            if (statusAnexosNaoCriados.Any())
            {
                // Each missing status gets a black "000000" colour and priority 1.
                var configuracoes = statusAnexosNaoCriados.Select(statusAnexosNaoCriado => new ConfiguracaoPrioridadeAnalise()
                {
                    StatusAnexo = statusAnexosNaoCriado,
                    Cor = "000000",
                    Prioridade = 1
                }).ToList();

                db.ConfiguracaoPrioridadeAnalises.InsertAllOnSubmit(configuracoes);
                db.SubmitChanges();

                // Calls itself again after saving so the returned list is read back from the
                // database; on that pass nothing is missing and it returns directly.
                return Listar();
            }

            return db.ConfiguracaoPrioridadeAnalises.ToList();
        }

        public static List<StatusAnexoSelectListItem> ListarStatusAnexo(params StatusAnexo[] statusParaIgnorar)
        {
            // Converted to Enum so they can be passed as the exclusions for the select-list
            // builder.
            var statusIgnorados = statusParaIgnorar.Cast<Enum>().ToArray();

            var statusAnexos = EnumHelper.GetSelectListItens<StatusAnexo>(null, null, statusIgnorados);

            var configuracoes = Listar();

            return statusAnexos.Select(c =>
            {
                // Looks up this item's configuration by its value converted to an int.
                var configuracao = configuracoes.FirstOrDefault(f => f.StatusAnexo == c.Value.ToInt32(0));

                // An item with no configuration becomes a null entry in the returned list rather
                // than being removed.
                if (configuracao == null) return null;

                return new StatusAnexoSelectListItem()
                {
                    Text = c.Text,
                    Value = c.Value,
                    Selected = c.Selected,
                    Cor = configuracao.Cor,
                    Prioridade = configuracao.Prioridade
                };
            }).ToList();
        }
    }
}

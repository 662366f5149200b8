/*
 * Builds the screen view model of the StatusDoAnexo enum: each status with its display name,
 * whether it can be chosen, its configured priority and a CSS colour. Gerar merges these entries
 * into the dictionary EnumHelper produces. GerarParaAnalise chooses which statuses to disable for
 * a proposal and then delegates to Gerar.
 */
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeEmprestimos;
using IronBug.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Anexos
{
    internal class GeradorDeEnumDeStatusDoAnexo : IGeradorDeEnumDeStatusDoAnexo
    {
        private readonly IListadorDeConfiguracoesDePrioridadeDeAnalise _listadorDeConfiguracoesDePrioridadeDeAnalise;

        public GeradorDeEnumDeStatusDoAnexo(IListadorDeConfiguracoesDePrioridadeDeAnalise listadorDeConfiguracoesDePrioridadeDeAnalise)
        {
            _listadorDeConfiguracoesDePrioridadeDeAnalise = listadorDeConfiguracoesDePrioridadeDeAnalise;
        }

        public object Gerar(ICollection<StatusDoAnexo> desabilitar)
        {
            var configuracoes = _listadorDeConfiguracoesDePrioridadeDeAnalise.Consultar().ToArray();

            var enumerable = (Dictionary<string, dynamic>)EnumHelper.ToViewModel<StatusDoAnexo>();

            var list = new List<dynamic>();

            var listObjetos = new Dictionary<int, dynamic>();

            foreach (StatusDoAnexo status in System.Enum.GetValues(typeof(StatusDoAnexo)))
            {
                // Single requires exactly one configuration per status, so a status with none or
                // with two makes Gerar throw.
                var configuracao = configuracoes.Single(c => c.StatusAnexo == status);

                var obj = new
                {
                    Value = (int)status,
                    Name = status.ToString(),
                    DisplayName = EnumHelper.DisplayName(status),
                    Disponivel = desabilitar == null || !desabilitar.Contains(status),
                    configuracao.Prioridade,
                    CssColor = configuracao.Cor != null && status != StatusDoAnexo.NaoAnalisado ? "#" + configuracao.Cor : null
                };

                list.Add(obj);
                // The same entry is exposed twice: in enum order under "enums" and keyed by its
                // int value under "objects".
                listObjetos[obj.Value] = obj;
            }

            enumerable["enums"] = list.ToArray();
            enumerable["objects"] = listObjetos;

            return enumerable;
        }

        public object GerarParaAnalise(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo)
        {
            var desativados = new List<StatusDoAnexo>();

            // For directed proposals Devolvido and Alcada come out with Disponivel false;
            // otherwise every status is available.
            if (PropostaHelper.Direcionada(proposta, tipoDeEmprestimo))
            {
                desativados.Add(StatusDoAnexo.Devolvido);
                desativados.Add(StatusDoAnexo.Alcada);
            }

            return Gerar(desativados);
        }
    }

    /// <summary>
    /// One row per status, read by Gerar through the configuration lister; Gerar copies Prioridade
    /// into each entry and turns Cor into the CSS colour.
    /// </summary>
    public class ConfiguracaoPrioridadeAnalise
    {
        public StatusDoAnexo StatusAnexo { get; set; }
        public string Cor { get; set; }
        public int Prioridade { get; set; }
    }
}

using ParceiroRural.Domain.Propostas.Enums;
using System.Collections.Generic;
using System.Linq;
using DraleVel.Enumeradores;
using TelroZa.Context;

namespace DraleVel.Componentes
{
    public static class SeguroHelper
    {
        /// <summary>
        /// Verifica se, para a proposta em questão, o seguro sugerido pelo Sureg respeita as regras da Rural para seguro.
        /// </summary>
        public static PassivelDeSeguro ObterBemPassivelDeSeguro(AnaliseSureg analise, Proposta proposta)
        {
            var situacoesDoSeguroSemSeguro = new List<SituacaoDoSeguro> { SituacaoDoSeguro.SemSeguro };

            if (proposta.SituacaoDoSeguro != null)
            {
                if (situacoesDoSeguroSemSeguro.Contains((SituacaoDoSeguro)proposta.SituacaoDoSeguro.Value))
                {
                    //Caso regras da Rural estejam dizendo que não pode ser passivel de seguro:
                    return PassivelDeSeguro.Nao;
                }
            }

            if (analise == null)
            {
                return PassivelDeSeguro.Sim;
            }
            else if (analise.BemPassivelDeSeguro == null)
            {
                return PassivelDeSeguro.Sim;
            }
            else
            {
                return (PassivelDeSeguro)analise.BemPassivelDeSeguro;
            }
        }

        /// <summary>
        /// Verifica se a proposta deve ou não considerar a SituacaoDoSeguro (aponta quais propostas são verdadeiramente aprovadas, caso retorne true significa que devem ser consideradas como aprovadas)
        /// </summary>
        public static bool ObterSeguroProagro(Proposta proposta)
        {
            var situacaoDoSeguroAprovada = new[] { SituacaoDoSeguro.Proagro };

            var temSeguroProagro = proposta.AnaliseSureg?.TemSeguroProagro;

            if (!temSeguroProagro.HasValue && proposta.SituacaoDoSeguro.HasValue)
            {
                return situacaoDoSeguroAprovada.Contains((SituacaoDoSeguro)proposta.SituacaoDoSeguro.Value);
            }

            return temSeguroProagro == true;
        }
    }
}

/*
 * Validates that a SUREG analysis may return a proposal, either for editing or for technical
 * analysis. The constructor is private, so callers use one of the two factories. Each factory
 * picks the set of attachments and the rule over AnaliseSureg that counts as a filled opinion.
 * ExecutarAsync first rejects any pending attachment. It then requires the opinion rule or
 * analysed attachments, plus at least one return reason. Last, it runs the pending-attachment
 * reason check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using LinqKit;
using DraleVel.Domain.Excecoes;
using DraleVel.Enumeradores;
using TelroZa.BLL.Acoes;
using TelroZa.Context;
using TelroZa.Context.Interfaces;
using PrivatraUtil3;

namespace TelroZa.BLL.Validacoes.ValidacoesDeAnalises
{
    sealed partial class ValidacaoDeDevolucaoPelaSureg : IValidacao, IAcao
    {
        private readonly Proposta _proposta;
        private readonly List<Anexo> _anexos;
        /// <summary>
        /// This is the factory-chosen test for whether the AnaliseSureg already holds the required
        /// opinion text.
        /// </summary>
        private readonly Expression<Func<AnaliseSureg, bool>> _validacao;

        private ValidacaoDeDevolucaoPelaSureg(Proposta proposta, IEnumerable<IAssociacaoAnexo> anexos, Expression<Func<AnaliseSureg, bool>> validacao)
        {
            _validacao = validacao;
            _proposta = proposta;
            _anexos = anexos.Select(a => a.Anexo).ToList();
        }

        public async Task ExecutarAsync()
        {
            if (_proposta.PendenciaAnexos.Any())
            {
                throw new ExpectedException("Você não pode devolver a proposta com anexos pendentes!");
            }

            // Because && binds tighter than ||, the error is raised either when both the opinion
            // test and PossuiAnexosAnalisados fail, or when no return reason exists at all,
            // whatever else holds.
            if (!EhValido() && !PossuiAnexosAnalisados() || !_proposta.AnaliseSureg.MotivoDeDevolucaoDaAnaliseSuregs.Any())
            {
                ValidarInformacoesNecessarias();
            }

            await new ValidacaoDeMotivosParaAnexosPendentes(_proposta).ExecutarAsync();
        }

        /// <summary>
        /// This method always throws. The message lists the distinct attachment categories in a
        /// readable form. For example, categories A, B and C are joined as "A, B, C", and the last
        /// comma is then replaced, giving "A, B ou C".
        /// </summary>
        private void ValidarInformacoesNecessarias()
        {
            var categorias = CategoriasNecessarias();
            throw new ExpectedException($"Para devolver a proposta você precisa preencher:<br/>" +
                                        $"- Um parecer para criador e/ou um parecer o técnico<br/>" +
                                        $"- Ou reprovar/devolver no mínimo um anexo {StringHelper.ToPlural("da", categorias.Count)} {StringHelper.ToPlural("categoria", categorias.Count)} " +
                                        StringHelper.ReplaceLastOccurance(string.Join(", ", categorias.Select(c => c.Description())), ",", " ou") +
                                        $"<br/>- E adicionar ao menos um motivo de devolução");
        }

        /// <summary>
        /// Distinct keeps each LocalUsoAnexo only once, however many attachments share it, so the
        /// count drives the singular or plural wording.
        /// </summary>
        private List<LocalUsoAnexo> CategoriasNecessarias()
        {
            return _anexos.Select(a => a.AnexoNecessario.LocalUsoAnexo).Distinct().ToList();
        }

        private bool EhValido()
        {
            // LinqKit's Invoke evaluates the stored expression in memory against the loaded
            // AnaliseSureg.
            return _validacao.Invoke(_proposta.AnaliseSureg);
        }

        /// <summary>
        /// For a return to editing, the attachments are the proposal's own plus those of its first
        /// retailer pre-proposal, if there is one. Either observation field counts as an opinion.
        /// </summary>
        public static ValidacaoDeDevolucaoPelaSureg DevolucaoParaEdicao(Proposta proposta)
        {
            var anexos = proposta.PropostaAnexos.Cast<IAssociacaoAnexo>().ToList();

            var pre = proposta.PrePropostaDoLojistas.FirstOrDefault();
            if (pre != null)
            {
                // Union drops attachment associations that compare as equal, so an item present in
                // both sources is checked once.
                anexos = anexos.Union(pre.AnexoDaPrePropostaDoLojistas).ToList();
            }

            return new ValidacaoDeDevolucaoPelaSureg(proposta, anexos,
                c => !string.IsNullOrWhiteSpace(c.Observacao) || !string.IsNullOrWhiteSpace(c.ObservacaoParaOTecnico));
        }

        /// <summary>
        /// For a return to technical analysis, only the technical analysis attachments are used,
        /// and only the observation addressed to the technician counts as an opinion.
        /// </summary>
        public static ValidacaoDeDevolucaoPelaSureg DevolucaoParaAnaliseTecnica(Proposta proposta)
        {
            if (!proposta.PossuiAnaliseTecnica())
                throw new ExpectedException("Essa proposta não passou pela análise técnica!");

            return new ValidacaoDeDevolucaoPelaSureg(proposta, proposta.AnaliseTecnica.AnaliseTecnicaAnexos,
                c => !string.IsNullOrWhiteSpace(c.ObservacaoParaOTecnico));
        }
    }
}

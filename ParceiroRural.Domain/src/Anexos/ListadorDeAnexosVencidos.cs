/*
 * Finds, for one user, the proposals whose attachments have a due date that falls in a recent
 * window ending now. The window is fixed when the lister is built, from the configured day count.
 * Collaborators see proposals in editing and technicians see proposals under technical analysis.
 * Results are grouped by proposal id.
 */
using IronBug.Helpers;
using ParceiroRural.Domain.Anexos.Models;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Anexos
{
    internal sealed class ListadorDeAnexosVencidos : IListadorDeAnexosVencidos
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Both dates are captured once in the constructor, so a long-lived instance keeps
        /// comparing against its creation time rather than the current moment.
        /// </summary>
        private readonly DateTime _dataDeHoje;
        private readonly DateTime _dataDeComparacaoComVencimento;

        public ListadorDeAnexosVencidos(IParceiroRuralContext context, IConfiguracoes configuracoes)
        {
            this._context = context;
            var dias = configuracoes.QuantidadeDeDiasParaAlertarSobreVencimentoDosAnexos;
            _dataDeHoje = DateTime.Now;
            // With 30 configured days and today as day 100, the window is after day 70 and up to
            // and including day 100.
            _dataDeComparacaoComVencimento = _dataDeHoje.AddDays(-dias);
        }

        public Dictionary<int, IEnumerable<AnexoModel>> ListarAnexosAgrupadoPorProposta(int idUsuario) 
        {
            var repositorioDeProposta = this._context.Propostas;
            // First throws if no user has this id, rather than returning an empty result.
            var usuario = this._context.Usuarios.First(q => q.Id == idUsuario);
            var dicionario = new Dictionary<int, IEnumerable<Anexo>>();

            if (usuario.EhColaborador())
            {
                var emEdicao = StatusDaPropostaAgrupado.Edicao;
                var colaborador = usuario.Colaborador;
                var dicionarioParaColaborador = repositorioDeProposta.Where(q => q.IdColaborador == colaborador.IdUsuario && emEdicao.Contains(q.Status))
                    .ToDictionary(proposta => proposta.Id, proposta => proposta.PropostaAnexos.Select(a => a.Anexo).Where(PredicateAnexosVencidos()));
                dicionario.AddRange(dicionarioParaColaborador);
            }

            if (usuario.EhTecnico())
            {
                var emAnaliseTecnica = StatusDaPropostaAgrupado.AnaliseTecnica;
                var tecnico = usuario.TecnicoAgronomo;
                // The null check on AnaliseTecnica lets the value selector read its attachments
                // without a null reference.
                var dicionarioParaTecnico = repositorioDeProposta.Where(q => q.IdTecnicoAgronomo == tecnico.IdUsuario && emAnaliseTecnica.Contains(q.Status) && q.AnaliseTecnica != null)
                    .ToDictionary(proposta => proposta.Id, proposta => proposta.AnaliseTecnica.AnalisesTecnicaAnexo.Select(q => q.Anexo).Where(PredicateAnexosVencidos()));
                dicionario.AddRange(dicionarioParaTecnico);
            }

            // Proposals are dropped unless at least one due attachment has an IdAnexoNecessario.
            // Attachments without one are left out of the models, so Value.Value is only read when
            // it is present.
            return dicionario.Where(q => q.Value.Any(x => x.IdAnexoNecessario != null)).ToDictionary(q => q.Key, q => q.Value.Where(a => a.IdAnexoNecessario != null).Select(a => new AnexoModel { Descricao = a.AnexoNecessario.Descricao, IdAnexoNecessario = a.IdAnexoNecessario.Value, NomeArquivo = a.NomeArquivo }));
        }

        private Func<Anexo, bool> PredicateAnexosVencidos()
        {
            // The lower bound is exclusive and the upper bound inclusive. An attachment due
            // exactly now counts, while one due in the future does not.
            return q => (q.DataVencimento > _dataDeComparacaoComVencimento && q.DataVencimento <= _dataDeHoje);
        }
    }
}

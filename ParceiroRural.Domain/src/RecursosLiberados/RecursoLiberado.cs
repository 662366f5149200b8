/*
 * Defines a released resource tied to a proposal, and two savers that store it.
 * SalvadorDeParecerDoAnexoDoRecursoLiberado stores the attachment verdicts sent with a resource,
 * then recomputes the stored released value from them. SalvadorDeRecursoLiberado inserts or
 * updates the resource and adds its new history entries. On first creation it also moves the
 * proposal to awaiting checklist and sends an email. Each saver copies a child collection off the
 * incoming object and empties it. Each keeps per-call state in fields that its steps read in order
 * inside one TransactionScope.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.RecursosLiberados.Enums;

namespace ParceiroRural.Domain.RecursosLiberados
{
    public class RecursoLiberado
    {
        /// <summary>
        /// Also serves as the resource's identifier: the savers look the resource up by it and
        /// store it as each history entry's IdRecursoLiberado.
        /// </summary>
        public int IdProposta { get; set; }

        public int Prazo { get; set; }

        /// <summary>
        /// total do projeto
        /// </summary>
        public decimal TotalDoProjeto { get; set; }

        /// <summary>
        /// Replaced by the sum of analysed proven amounts each time
        /// SalvadorDeParecerDoAnexoDoRecursoLiberado saves.
        /// </summary>
        public decimal ValorLiberado { get; set; }

        public DateTime Data { get; set; }

        public DateTime? DataDeFinalizacao { get; set; }

        public string NumeroDaAplicacao { get; set; }

        public bool OperacaoFiname { get; set; }

        public virtual Proposta Proposta { get; set; }

        /// <summary>
        /// Emptied on the caller's object by SalvadorDeParecerDoAnexoDoRecursoLiberado.Salvar after
        /// its items are copied for saving.
        /// </summary>
        public virtual ICollection<ParecerDoAnexoDoRecursoLiberado> PareceresDoAnexoDoRecursoLiberado { get; set; } = new HashSet<ParecerDoAnexoDoRecursoLiberado>();

        /// <summary>
        /// Emptied on the caller's object by SalvadorDeRecursoLiberado.Salvar; only entries with Id
        /// 0 are saved.
        /// </summary>
        public virtual ICollection<HistoricoDoRecursoLiberado> HistoricosDoRecursoLiberado { get; set; } = new HashSet<HistoricoDoRecursoLiberado>();
    }

    #region Salvar Parecer do Anexo do Recurso Liberado

    internal sealed class SalvadorDeParecerDoAnexoDoRecursoLiberado : ISalvadorDeParecerDoAnexoDoRecursoLiberado
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Set by Iniciar at the start of each Salvar call and read by the later steps of that
        /// call.
        /// </summary>
        private RecursoLiberado _recursoLiberado;
        private int _idUsuario;
        private List<ParecerDoAnexoDoRecursoLiberado> _pareceresDoAnexoDoRecursoLiberado;

        public SalvadorDeParecerDoAnexoDoRecursoLiberado(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Salvar(RecursoLiberado recursoLiberado, int idUsuario)
        {
            Iniciar(recursoLiberado, idUsuario);

            // Both SaveChanges calls join this scope, so an exception before Complete rolls back
            // the verdicts and the value update together.
            using (var ts = new System.Transactions.TransactionScope())
            {
                SalvarPareceres();
                SalvarRecursoLiberado();

                ts.Complete();
            }
        }

        private void Iniciar(RecursoLiberado recursoLiberado, int idUsuario)
        {
            _idUsuario = idUsuario;
            _recursoLiberado = recursoLiberado;

            // Copy before clearing so the verdicts survive; the caller's collection is left empty
            // after the call.
            _pareceresDoAnexoDoRecursoLiberado = recursoLiberado.PareceresDoAnexoDoRecursoLiberado.ToList();
            recursoLiberado.PareceresDoAnexoDoRecursoLiberado.Clear();
        }

        private void SalvarPareceres()
        {
            // One timestamp is shared by every verdict in the batch.
            var dataDaVerificacao = DateTime.Now;
            foreach (var parecer in _pareceresDoAnexoDoRecursoLiberado)
            {
                parecer.IdColaborador = _idUsuario;
                parecer.Data = dataDaVerificacao;

                _context.PareceresDoAnexoDoRecursoLiberado.AddOrUpdate(parecer);
            }
            _context.SaveChanges();
        }

        private void SalvarRecursoLiberado()
        {
            // Sums only the verdicts sent in this call, not ones already stored. Example:
            // Analisado 100, Analisado with null amount, and another status 50 give 100.
            var valorLiberado = _pareceresDoAnexoDoRecursoLiberado
                .Where(q => q.Status.GetValueOrDefault() == StatusDoAnexoDoRecursoLiberado.Analisado)
                .Sum(q => q.ValorDaComprovacao) ?? 0;

            // Changes the tracked stored row rather than the passed object. First throws if no
            // resource exists for the proposal.
            _context.RecursosLiberados.First(q => q.IdProposta == _recursoLiberado.IdProposta).ValorLiberado = valorLiberado;
            _context.SaveChanges();
        }
    }

    #endregion

    #region Salvar Recurso Liberado

    internal sealed class SalvadorDeRecursoLiberado : ISalvadorDeRecursoLiberado
    {
        private readonly IParceiroRuralContext _context;
        private readonly IEnviadorDeEmail _enviadorDeEmail;
        /// <summary>
        /// Taken once at construction, so every date written by a call shares it, including calls
        /// made later on the same instance.
        /// </summary>
        private readonly DateTime _hoje;

        private RecursoLiberado _recursoLiberado;
        private int _idUsuario;
        private List<HistoricoDoRecursoLiberado> _historicosDoRecursoLiberado;
        private Proposta _proposta;
        /// <summary>
        /// Term of the resource as stored before this save; new history entries record this earlier
        /// term.
        /// </summary>
        private int _prazo;
        private bool _ehNovo;

        public SalvadorDeRecursoLiberado(IParceiroRuralContext context, IEnviadorDeEmail enviadorDeEmail)
        {
            _context = context;
            _enviadorDeEmail = enviadorDeEmail;
            _hoje = DateTime.Now;
        }

        public void Salvar(RecursoLiberado recursoLiberado, int idUsuario)
        {
            var proposta = _context.Propostas.Find(recursoLiberado.IdProposta);
            // A missing proposal ends the call silently, with nothing saved and no email sent.
            if (proposta == null) return;

            Iniciar(proposta, recursoLiberado, idUsuario);

            using (var ts = new System.Transactions.TransactionScope())
            {
                SalvarRecursoLiberado();
                SalvarHistorico();

                ts.Complete();
            }

            // Emails go only for a newly created resource, after the transaction has committed.
            if (!_ehNovo) return;

            if (recursoLiberado.OperacaoFiname)
            {
                _enviadorDeEmail.RecursoLiberadoParaOperacaoFiname(proposta);
            }
            else
            {
                _enviadorDeEmail.RecursoLiberadoParaOperacaoOnline(proposta);
            }
        }

        private void Iniciar(Proposta proposta, RecursoLiberado recursoLiberado, int idUsuario)
        {
            _proposta = proposta;

            _idUsuario = idUsuario;
            _recursoLiberado = recursoLiberado;
            _historicosDoRecursoLiberado = recursoLiberado.HistoricosDoRecursoLiberado.ToList();
            _recursoLiberado.HistoricosDoRecursoLiberado.Clear();

            // The assignment sets _ehNovo to true when the proposal has no resource yet. Otherwise
            // the stored term is captured before AddOrUpdate changes it.
            if (!(_ehNovo = proposta.RecursoLiberado == null))
            {
                _prazo = proposta.RecursoLiberado.Prazo;
            }
        }

        private void SalvarRecursoLiberado()
        {
            _recursoLiberado.Data = _hoje;
            // AddOrUpdate inserts or updates by the entity key.
            _context.RecursosLiberados.AddOrUpdate(_recursoLiberado);
            if (_ehNovo)
            {
                _context.Historicos.Add(new Historico
                {
                    IdProposta = _recursoLiberado.IdProposta,
                    Data = _hoje,
                    IdUsuario = _idUsuario,
                    AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAguardandoEnvioDoChecklist
                });
                // The proposal came from Find on this context, so this status change is written by
                // the SaveChanges below.
                _proposta.Status = StatusDaProposta.AguardandoEnvioDoChecklist;
            }

            _context.SaveChanges();
        }

        private void SalvarHistorico()
        {
            // Entries with Id 0 are new. Entries that already have an Id are skipped and never
            // re-saved.
            foreach (var novoHistoricoDoRecursoLiberado in _historicosDoRecursoLiberado.Where(q => q.Id == 0))
            {
                novoHistoricoDoRecursoLiberado.IdRecursoLiberado = _recursoLiberado.IdProposta;
                novoHistoricoDoRecursoLiberado.IdColaborador = _idUsuario;
                novoHistoricoDoRecursoLiberado.Data = _hoje;
                novoHistoricoDoRecursoLiberado.Prazo = _prazo;
                _context.HistoricosDoRecursoLiberado.AddOrUpdate(novoHistoricoDoRecursoLiberado);
            }

            _context.SaveChanges();
        }
    }

    #endregion
}

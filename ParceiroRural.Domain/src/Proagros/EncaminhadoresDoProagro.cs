using System;
using System.Linq;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Proagros.Enums;

namespace ParceiroRural.Domain.Proagros
{
    /// <summary>
    /// Moves a Proagro (keyed by the proposal id) to another stage, saves it and notifies the
    /// people of the proposal of the new status.
    /// </summary>
    internal abstract class MovimentadorDeProagro
    {
        private readonly IParceiroRuralContext _context;
        private readonly IEnviadorDeEmail _enviadorDeEmail;

        protected MovimentadorDeProagro(IParceiroRuralContext context, IEnviadorDeEmail enviadorDeEmail)
        {
            _context = context;
            _enviadorDeEmail = enviadorDeEmail;
        }

        protected IParceiroRuralContext Context => _context;

        protected void Mover(int id, StatusDoProagro status, Action<Proagro, DateTime> alterar = null)
        {
            // First throws when the proposal has no Proagro.
            var proagro = _context.Proagros.First(q => q.IdProposta == id);
            var agora = DateTime.Now;

            alterar?.Invoke(proagro, agora);
            proagro.Status = status;
            _context.SaveChanges();

            _enviadorDeEmail.NotificarMudancaDeStatusDoProagro(id);
        }
    }

    internal sealed class EncaminhadorDeProagroParaSureg : MovimentadorDeProagro, IEncaminhadorDeProagroParaSureg
    {
        public EncaminhadorDeProagroParaSureg(IParceiroRuralContext context, IEnviadorDeEmail enviadorDeEmail) : base(context, enviadorDeEmail) { }

        /// <summary>
        /// The request goes to the head office's analysis; its sending date is recorded.
        /// </summary>
        public void Encaminhar(int id) => Mover(id, StatusDoProagro.AnaliseSolicitacao, (proagro, agora) =>
        {
            if (proagro.ProagroSolicitacao != null)
                proagro.ProagroSolicitacao.DataEnvio = agora;
        });
    }

    internal sealed class EncaminhadorDeSolicitacaoParaAnaliseFinal : MovimentadorDeProagro, IEncaminhadorDeSolicitacaoParaAnaliseFinal
    {
        public EncaminhadorDeSolicitacaoParaAnaliseFinal(IParceiroRuralContext context, IEnviadorDeEmail enviadorDeEmail) : base(context, enviadorDeEmail) { }

        /// <summary>
        /// The analysed request goes to the final analysis (COP at the head office); the analysis
        /// sending date is recorded.
        /// </summary>
        public void Encaminhar(int id) => Mover(id, StatusDoProagro.AnaliseFinalSolicitacao, (proagro, agora) =>
        {
            if (proagro.ProagroSolicitacao?.ProagroAnaliseSolicitacao != null)
                proagro.ProagroSolicitacao.ProagroAnaliseSolicitacao.DataEnvio = agora;
        });
    }

    internal sealed class SolicitadorDeDesistenciaDoProago : MovimentadorDeProagro, ISolicitadorDeDesistenciaDoProago
    {
        public SolicitadorDeDesistenciaDoProago(IParceiroRuralContext context, IEnviadorDeEmail enviadorDeEmail) : base(context, enviadorDeEmail) { }

        /// <summary>
        /// Opens (or reopens) the withdrawal request of the Proagro and moves it to the withdrawal
        /// process.
        /// </summary>
        public void SolicitarDesistencia(int id) => Mover(id, StatusDoProagro.ProcessoDesistencia, (proagro, agora) =>
        {
            if (proagro.ProagroSolicitacaoDesistencia == null)
                Context.ProagrosSolicitacaoDeDesistencia.Add(proagro.ProagroSolicitacaoDesistencia = new ProagroSolicitacaoDesistencia { IdProagro = id, DataCriacao = agora });

            proagro.ProagroSolicitacaoDesistencia.DataSolicitacao = agora;
            proagro.ProagroSolicitacaoDesistencia.DataCancelado = null;
        });
    }

    internal sealed class EncaminhadorDeCancelamentoParaSureg : MovimentadorDeProagro, IEncaminhadorDeCancelamentoParaSureg
    {
        public EncaminhadorDeCancelamentoParaSureg(IParceiroRuralContext context, IEnviadorDeEmail enviadorDeEmail) : base(context, enviadorDeEmail) { }

        /// <summary>
        /// Ends the withdrawal: the Proagro is cancelled and finished, and the withdrawal request
        /// records the cancellation date.
        /// </summary>
        public void Encaminhar(int id) => Mover(id, StatusDoProagro.Cancelado, (proagro, agora) =>
        {
            proagro.DataFinalizado = agora;
            if (proagro.ProagroSolicitacaoDesistencia != null)
                proagro.ProagroSolicitacaoDesistencia.DataCancelado = agora.Date;
        });
    }
}

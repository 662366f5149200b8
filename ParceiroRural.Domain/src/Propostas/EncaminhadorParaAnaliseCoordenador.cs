/*
 * Moves a proposal into the coordinator approval stage after validation, recording a history
 * entry. Encaminhar loads the proposal and user, validates without changing anything, then, in one
 * transaction, archives any earlier coordinator analysis, updates the proposal status and writes
 * the history entry. All timestamps come from _dataAtual, fixed when the instance is built.
 */
using System;
using System.Transactions;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;

namespace ParceiroRural.Domain.Propostas;

internal class EncaminhadorParaAnaliseCoordenador : IEncaminhadorParaAnaliseCoordenador
{
	private readonly IParceiroRuralContext _context;
	private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
	private readonly IListadorDeAnexos _listadorDeAnexos;

	private Proposta _proposta;
	private Usuario _usuario;
	private readonly DateTime _dataAtual = DateTime.Now;

	public EncaminhadorParaAnaliseCoordenador(
		IParceiroRuralContext context,
		IListadorDeAnexosNecessarios listadorDeAnexosNecessarios,
		IListadorDeAnexos listadorDeAnexos
	)
	{
		_context = context;
		_listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
		_listadorDeAnexos = listadorDeAnexos;
	}

	/// <summary>
	/// Returns false with the validator's message when validation fails; on success it returns true
	/// and erro is null.
	/// </summary>
	public bool Encaminhar(int idProposta, int idUsuario, out string erro)
	{
		_proposta = _context.Propostas.Find(idProposta);
		_usuario = _context.Usuarios.Find(idUsuario);

		// Validation runs before the transaction, so a rejected request writes nothing.
		if (Validar(out  erro) is false)
			return false;
		
		using (var transaction = new TransactionScope())
		{
			VersionarAlcadaCoordenador();
			AtualizarProposta();
			GerarHistorico();

			_context.SaveChanges();
			
			transaction.Complete();
		}

		erro = null;
		return true;
	}
	
	private bool Validar(out string mensagem) =>
		new PodeEncaminharParaAlcadaCoordenador(_proposta, _usuario, _listadorDeAnexosNecessarios, _listadorDeAnexos).ValidateStopWhenError(out mensagem);

	/// <summary>
	/// Archives the current coordinator analysis and starts a new version, but only when it was
	/// sent back to Sureg, meaning both the return date and the Sureg history id are set.
	/// </summary>
	private void VersionarAlcadaCoordenador()
	{
		if (AnaliseSuregHelper.PossuiAnaliseCoordenador(_proposta.AnaliseSureg) is false)
			return;
		
		var analiseCoordenador = _proposta.AnaliseSureg.AnaliseCoordenador;
		HistoricoAnaliseCoordenador historico;
		
		if (analiseCoordenador.DataDevolvidoSureg is null || analiseCoordenador.IdHistoricoAnaliseSureg is null)
			return;
		
		historico = new HistoricoAnaliseCoordenador
		{
			IdAnaliseCoordenador = analiseCoordenador.IdAnaliseSureg,
			Versao = analiseCoordenador.Versao,
			DataCriacao = analiseCoordenador.DataCriacao,
			IdColaborador = analiseCoordenador.IdColaborador,
			Observacao = analiseCoordenador.Observacao,
			DataDevolvidoSureg = analiseCoordenador.DataDevolvidoSureg.Value,
			IdHistoricoAnaliseSureg = analiseCoordenador.IdHistoricoAnaliseSureg.Value
		};
		
		_context.HistoricosAnaliseCoordenador.Add(historico);
		
		// The history row is saved here; the reset of the analysis below is written by the
		// SaveChanges in Encaminhar.
		_context.SaveChanges();
		
		
		// After archiving, version 2 becomes 3 and the return fields are cleared, so a later
		// forward only archives this version once it has been sent back again.
		analiseCoordenador.Versao++;
		analiseCoordenador.DataCriacao = _dataAtual;
		analiseCoordenador.DataDevolvidoSureg = null;
		analiseCoordenador.Observacao = string.Empty;
		analiseCoordenador.IdHistoricoAnaliseSureg = null;
	}

	private void AtualizarProposta()
	{
		// The send date and the last-status date use the same _dataAtual, so they match.
		_proposta.DataEnviadoCoordenador = _dataAtual;
		_proposta.Status = StatusDaProposta.AlcadaCoordenador;
		_proposta.DataDoUltimoStatus = _dataAtual;

		_proposta.LiberarCheckout();
	}

	private void GerarHistorico()
	{
		_context.Historicos.Add(new Historico
		{
			IdProposta = _proposta.Id,
			Data = _dataAtual,
			IdUsuario = _usuario.Id,
			AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAlcadaDoCoordenador
		});
	}
}

/*
 * Duplicates a proposal with its dependent data as a new proposal in edit status, copying values
 * field by field and linking the copy to the original through IdDaPropostaOriginal. Duplicar loads
 * the source into the shared Proposta field and runs the copy steps in a fixed order inside one
 * TransactionScope. Each step saves on its own, so ids created by earlier saves are available to
 * later steps. CopiarAnexosParaAnaliseTecnica is a separate entry point that moves
 * technical-analysis attachments from a duplicated proposal to its analysis.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using IronBug.Helpers;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Hipotecas;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Propostas;

internal class DuplicadorDeProposta : IDuplicadorDeProposta
{
	private readonly Context.IParceiroRuralContext _context;
	private int? _idRenovacaoSimplificada;
	/// <summary>
	/// Captured once at construction, so every history entry, mortgage date and attachment expiry
	/// check in one run uses the same instant.
	/// </summary>
	protected readonly DateTime Data;

	/// <summary>
	/// Source proposal shared by all copy steps, so it must be assigned before any of them runs.
	/// </summary>
	protected Proposta Proposta;
	protected int IdUsuario;

	public DuplicadorDeProposta(Context.IParceiroRuralContext context)
	{
		_context = context;
		Data = DateTime.Now;
	}

	public int Duplicar(int idProposta, int? idRenovacaoSimplificada, int idUsuario)
	{
		_idRenovacaoSimplificada = idRenovacaoSimplificada;
		IdUsuario = idUsuario;

		// First throws when no proposal matches idProposta, so nothing is created for an unknown
		// id.
		Proposta = _context.Propostas
			.Include(q => q.Hipotecas)
			.Include(q => q.Garantias)
			.Include(q => q.CapacidadeDePagamento)
			.Include(q => q.AnalisesTecnicaMatriculas)
			.Include(q => q.Hipotecas.Select(h => h.Matricula.Oficio))
			.Include(q => q.Hipotecas.Select(h => h.Graus))
			.Include(q => q.Hipotecas.Select(h => h.Intervenientes))
			.First(q => q.Id == idProposta);

		// Every SaveChanges below runs inside this scope, so an exception in any step before
		// Complete rolls back all the rows already written.
		using var transaction = new TransactionScope(); 
		
		// Criar must run first because the later steps attach children to the new proposal or use
		// its Id.
		var proposta = Criar();
		
		CopiarCapacidadeDePagamento(proposta);
		CopiarGarantias(proposta);
		CopiarMatriculas(proposta);
		Vincular(proposta);
		VincularAnexos(proposta);
		CopiarHipoteca(proposta);

		transaction.Complete();

		return proposta.Id;
	}

	private Proposta Criar()
	{
		var proposta = new Proposta
		{
			IdAssociado = Proposta.IdAssociado,
			IdTecnicoAgronomo = Proposta.IdTecnicoAgronomo,
			IdTipoEmprestimo = Proposta.IdTipoEmprestimo,
			IdTipoSubcultura = Proposta.IdTipoSubcultura,
			IdTipoDeCultura = Proposta.IdTipoDeCultura,
			IdColaborador = IdUsuario,
			IdUnidadeAtendimento = Proposta.Associado.IdUnidadeAtendimento,
			Valor = Proposta.Valor,
			Status = StatusDaProposta.Edicao,
			DataCriacao = DateTime.Now,
			Versao = 1,
			QuantidadeUnidadeMedida = Proposta.QuantidadeUnidadeMedida,
			TemOcorrenciaSerasa = Proposta.TemOcorrenciaSerasa,
			UtilizouInsumosMelririo = Proposta.UtilizouInsumosMelririo,
			Risco = Proposta.Risco,
			SeguroTranquilidadeFinanceira = Proposta.SeguroTranquilidadeFinanceira,
			Juros = Proposta.Juros,
			Periodo = Proposta.Periodo,
			FluxoNovo = Proposta.FluxoNovo
		};

		// DadosDaProposta is copied only when the source has it, so a proposal without it yields a
		// copy without it.
		if (Proposta.DadosDaProposta != null)
		{
			var dadosDaProposta = new DadosDaProposta
			{
				Carencia = Proposta.DadosDaProposta.Carencia,
				Prazo = Proposta.DadosDaProposta.Prazo,
				Safra = Proposta.DadosDaProposta.Safra,
				IdRegimeDeCriacao = Proposta.DadosDaProposta.IdRegimeDeCriacao,
				JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare = Proposta.DadosDaProposta.JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare
			};

			proposta.DadosDaProposta = dadosDaProposta;
		}

		_context.Propostas.Add(proposta);
		_context.Historicos.Add(new Historico
		{
			IdProposta = proposta.Id,
			Data = Data,
			IdUsuario = IdUsuario,
			AcaoDaProposta = AcaoDaProposta.PropostaAberta
		});

		_context.Historicos.Add(new Historico
		{
			IdProposta = proposta.Id,
			Data = Data,
			IdUsuario = IdUsuario,
			AcaoDaProposta = AcaoDaProposta.PropostaAberta
		});

		// This save persists the new proposal before the steps that read its Id.
		_context.SaveChanges();

		// Set after the first save, so it is written by the next SaveChanges, which
		// CopiarGarantias always calls.
		proposta.IdDaPropostaOriginal = Proposta.Id;
		return proposta;
	}

	private void CopiarCapacidadeDePagamento(Proposta proposta)
	{
		var capacidade = Proposta.CapacidadeDePagamento;

		// A source without payment capacity leaves the copy without one and skips this save.
		if (capacidade is null)
			return;

		// Versions restart at 1 and 0, and the generated and free-text fields start empty instead
		// of being copied.
		proposta.CapacidadeDePagamento = new CapacidadesDePagamento.CapacidadeDePagamento
		{
			FaturamentoMedioMensal = capacidade.FaturamentoMedioMensal,
			BacenTotal = capacidade.BacenTotal,
			BacenAcimaDe360Dias = capacidade.BacenAcimaDe360Dias,
			ValorADesconsiderarDoBacen = capacidade.ValorADesconsiderarDoBacen,
			ReceitaTotalAgropecuaria = capacidade.ReceitaTotalAgropecuaria,
			CustoDeProducao = capacidade.CustoDeProducao,
			ManutencaoFamiliar = capacidade.ManutencaoFamiliar,
			Arrendamento = capacidade.Arrendamento,
			PatrimonioDoProponente = capacidade.PatrimonioDoProponente,
			ConsiderarEncargos = capacidade.ConsiderarEncargos,
			PorcentagemDeEncargos = capacidade.PorcentagemDeEncargos,
			Possui = capacidade.Possui,
			JustificativaAvalistaSemPortePatrimonial = capacidade.JustificativaAvalistaSemPortePatrimonial,
			BacenCusteio = capacidade.BacenCusteio,
			Versao = 1,
			ValorADesconsiderarDoLimiteDeCusteio = capacidade.ValorADesconsiderarDoLimiteDeCusteio,
			ValorAFinanciar = capacidade.ValorAFinanciar,
			Html = "",
			VersaoDaProposta = 1,
			VersaoDaSureg = 0,
			PropostasIncluidasNoCalculo = "",
			MotivoDoValorADesconsiderarDoBacen = ""
		};

		_context.SaveChanges();
	}

	protected void CopiarGarantias(Proposta proposta)
	{
		// Only grade, type, justification and reinforcement are copied into new rows; an empty
		// source list adds nothing.
		proposta.Garantias.AddRange(Proposta.Garantias.Select(q => new Garantia
		{
			Grau = q.Grau,
			IdTipoGarantia = q.IdTipoGarantia,
			JustificativaGrau = q.JustificativaGrau,
			Reforco = q.Reforco
		}));

		_context.SaveChanges();
	}

	protected void CopiarMatriculas(Proposta proposta)
	{
		proposta.AnalisesTecnicaMatriculas.AddRange(Proposta.AnalisesTecnicaMatriculas.Select(q => new AnaliseTecnicaMatricula
		{
			AreaFinanciada = q.AreaFinanciada,
			IdMatricula = q.IdMatricula,
			DescricaoDoImovelBeneficiado = q.DescricaoDoImovelBeneficiado
		}));

		_context.SaveChanges();
	}

	protected void Vincular(Proposta proposta)
	{
		// Runs only when Duplicar received a simplified-renewal id; otherwise nothing is linked.
		if (_idRenovacaoSimplificada.HasValue is false)
			return;

		// First throws for an unknown id, which aborts the transaction and undoes the duplication.
		var renovacaoSimplificada = _context.RenovacoesSimplificadas.First(q => q.Id == _idRenovacaoSimplificada);
		renovacaoSimplificada.IdProposta = proposta.Id;

		_context.SaveChanges();
	}

	protected virtual void VincularAnexos(Proposta proposta)
	{
		// Gathers the proposal's own attachments and, when there is a technical analysis, its
		// attachments too, keeping only those PodeCopiar accepts; the files are shared through new
		// links, not copied.
		var propostaAnexos = Proposta.PropostaAnexos
			.Select(q => q.Anexo)
			.Where(PodeCopiar())
			.Select(q => new PropostaAnexo
			{
				IdProposta = proposta.Id,
				IdAnexo = q.Id
			})
			.ToList();

		if (Proposta.AnaliseTecnica is not null)
		{
			propostaAnexos.AddRange(Proposta.AnaliseTecnica.AnalisesTecnicaAnexo
				.Select(q => q.Anexo)
				.Where(PodeCopiar())
				.Select(q => new PropostaAnexo
				{
					IdProposta = proposta.Id,
					IdAnexo = q.Id
				})
			);
		}

		_context.PropostaAnexos.AddRange(propostaAnexos);

		_context.SaveChanges();
	}

	/// <summary>
	/// An attachment is copied only if its required-attachment type allows copying and it has no
	/// expiry date or expires after Data; with Data on the 10th, one due on the 9th is dropped and
	/// one with no date is kept.
	/// </summary>
	protected Func<Domain.Anexos.Anexo, bool> PodeCopiar() => q =>
		q.AnexoNecessario.DeveCopiarAoDuplicar && (q.DataVencimento.HasValue is false || q.DataVencimento > Data);

	/// <summary>
	/// Moves attachments whose required type is used in the technical analysis: each gets an
	/// analysis link and loses its proposal link, in one save.
	/// </summary>
	public void CopiarAnexosParaAnaliseTecnica(int id)
	{
		Proposta = _context.Propostas.First(q => q.Id == id);

		// Does nothing unless the proposal has a technical analysis and was created by
		// duplication.
		if (Proposta.AnaliseTecnica is null || Proposta.IdDaPropostaOriginal is null)
			return;

		var anexos = Proposta
			.PropostaAnexos
			.Where(q => q.Anexo.AnexoNecessario.LocalUso == Domain.AnexosNecessarios.Enums.LocalDeUso.AnaliseTecnica)
			.ToList();

		if (anexos.Any() is false)
			return;

		_context.AnalisesTecnicasAnexo.AddRange(anexos
			.Select(q => new AnaliseTecnicaAnexo
			{
				IdAnaliseTecnica = q.IdProposta,
				IdAnexo = q.IdAnexo
			}));

		_context.PropostaAnexos.RemoveRange(anexos);

		_context.SaveChanges();
	}

	/// <summary>
	/// Each mortgage is saved on its own before its grades and interveners are added, so they can
	/// reference hipoteca.Id.
	/// </summary>
	private void CopiarHipoteca(Proposta proposta)
	{
		foreach (var hipotecaOriginal in Proposta.Hipotecas)
		{
			var hipoteca = new Hipoteca
			{
				IdMatricula = hipotecaOriginal.IdMatricula,
				IdProposta = proposta.Id,
				IdUsuario = IdUsuario,
				Data = Data,
				Total = hipotecaOriginal.Total,
				AvaliacaoDoImovel = hipotecaOriginal.AvaliacaoDoImovel,
				Cobertura = hipotecaOriginal.Cobertura,
				NecessitaHabitaSe = hipotecaOriginal.NecessitaHabitaSe,
				PossuiHabitaSe = hipotecaOriginal.PossuiHabitaSe,
				Residencial = hipotecaOriginal.Residencial,
				ResidenciaDoTomadorDeCredito = hipotecaOriginal.ResidenciaDoTomadorDeCredito,
				UtilizaMaisDeVintePorcentoDeFinsNaoResidenciais = hipotecaOriginal.UtilizaMaisDeVintePorcentoDeFinsNaoResidenciais,
				RendaAnualGeradaPeloImovel = hipotecaOriginal.RendaAnualGeradaPeloImovel,
				DispoeDeOutrasRendas = hipotecaOriginal.DispoeDeOutrasRendas,
				TodosGrausDePrecedentesSaoEmFavorDaCooperativa = hipotecaOriginal.TodosGrausDePrecedentesSaoEmFavorDaCooperativa,
				CodigoDoCroqui = hipotecaOriginal.CodigoDoCroqui
			};
			
			_context.Hipotecas.Add(hipoteca);
			_context.SaveChanges();
			
			foreach (var grau in hipotecaOriginal.Graus)
			{
				var grauDaHipoteca = new GrauDaHipoteca
				{
					IdHipoteca = hipoteca.Id,
					Grau = grau.Grau,
					Titulo = grau.Titulo,
					Valor = grau.Valor,
					Vencimento = grau.Vencimento,
					Liquidado = grau.Liquidado
				};
				
				_context.GrausDaHipoteca.Add(grauDaHipoteca);
			}
			
			// One save per mortgage covers all of its grades.
			_context.SaveChanges();
			
			foreach (var interveniente in hipotecaOriginal.Intervenientes)
			{
				var intervenienteHipoteca = new Intervenientes.Interveniente
				{
					IdHipoteca = hipoteca.Id,
					Nome = interveniente.Nome
				};
				
				_context.Intervenientes.Add(intervenienteHipoteca);
			}
			
			_context.SaveChanges();
		}
	}
}

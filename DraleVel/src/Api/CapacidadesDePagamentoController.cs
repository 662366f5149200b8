using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using IronBug.Mappers;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Integracoes;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeEmprestimos;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Propostas;
using Serilog;
using AvalistaViewModel = ParceiroRural.Domain.ViewModels.AvalistaViewModel;
using CapacidadeDePagamento = ParceiroRural.Domain.CapacidadesDePagamento.CapacidadeDePagamento;
using IFabricaDeVerificadorDeCapacidadeDePagamento = ParceiroRural.Domain.CapacidadesDePagamento.IFabricaDeVerificadorDeCapacidadeDePagamento;
using IVerificadorDeCapacidadeDePagamento = ParceiroRural.Domain.CapacidadesDePagamento.IVerificadorDeCapacidadeDePagamento;

namespace DraleVel.Api
{
	[RoutePrefix("api/CapacidadesDePagamento")]
	public sealed class CapacidadesDePagamentoController : BaseApiController
	{
		private readonly IParceiroRuralContext _context;
		private readonly IFabricaDeVerificadorDeCapacidadeDePagamento _fabrica;
		private readonly ISalvadorDeCapacidadeDePagamento _salvador;
		private readonly IBelterelSydaviaService _belterelSydaviaService;

		public CapacidadesDePagamentoController(
			IParceiroRuralContext context,
			IFabricaDeVerificadorDeCapacidadeDePagamento fabrica,
			ISalvadorDeCapacidadeDePagamento salvador,
			IBelterelSydaviaService belterelSydaviaService)
		{
			_context = context;
			_fabrica = fabrica;
			_salvador = salvador;
			_belterelSydaviaService = belterelSydaviaService;
		}

		[HttpPost]
		[Route("Calcular")]
		public IHttpActionResult Calcular([FromBody] CapacidadeDePagamentoViewModel viewModel)
		{
			// Loaded without tracking, so the field changes made below (juros, periodo, avalistas,
			// capacidade) stay in memory for the check only and are never saved by this action.
			var proposta = _context.Propostas
				.AsNoTracking()
				.Include(q => q.CapacidadeDePagamento)
				.Include(q => q.TipoDeEmprestimo)
				.Include(q => q.Avalistas)
				.Include(q => q.Associado.Propostas.Select(p => p.TipoDeEmprestimo))
				.Include(q => q.Associado.Propostas.Select(p => p.AnaliseCelulaDigitacao))
				.Include(q => q.Associado.Propostas.Select(p => p.CapacidadeDePagamento))
				.First(q => q.Id == viewModel.IdProposta);

			// The capacity is rebuilt from the request each time rather than edited in place; only
			// the SUREG analysis date is carried over from the stored record.
			var capacidade = new CapacidadeDePagamento
			{
				IdProposta = viewModel.IdProposta,
				ValorAFinanciar = viewModel.ValorAFinanciar,
				BacenCusteio = viewModel.BacenCusteio,
				BacenTotal = viewModel.BacenTotal,
				BacenAcimaDe360Dias = viewModel.BacenAcimaDe360Dias,
				ValorADesconsiderarDoBacen = viewModel.ValorADesconsiderarDoBacen,
				ValorDaCprExternaAte360Dias = viewModel.ValorDaCprExternaAte360Dias,
				ValorDaCprExternaAcimaDe360Dias = viewModel.ValorDaCprExternaAcimaDe360Dias,
				ValorADesconsiderarDoLimiteDeCusteio = viewModel.ValorADesconsiderarDoLimiteDeCusteio,
				MotivoDoValorADesconsiderarDoBacen = viewModel.MotivoDoValorADesconsiderarDoBacen,
				BacenDesconsideradoFoiAprovado = viewModel.BacenDesconsideradoFoiAprovado,
				FaturamentoMedioMensal = viewModel.FaturamentoMedioMensal,
				ReceitaTotalAgropecuaria = viewModel.ReceitaTotalAgropecuaria,
				PatrimonioDoProponente = viewModel.PatrimonioDoProponente,
				CustoDeProducao = viewModel.CustoDeProducao,
				ManutencaoFamiliar = viewModel.ManutencaoFamiliar,
				Arrendamento = viewModel.Arrendamento,
				ConsiderarEncargos = viewModel.ConsiderarEncargos,
				PorcentagemDeEncargos = viewModel.PorcentagemDeEncargos,
				JustificativaAvalistaSemPortePatrimonial = viewModel.JustificativaAvalistaSemPortePatrimonial
			};

			proposta.Juros = viewModel.Juros;
			proposta.Periodo = viewModel.Periodo;

			// Movimentacoes is iterated without a null check, so a request that omits the list
			// throws instead of being treated as empty.
			foreach (var item in viewModel.Movimentacoes)
			{
				var movimentacao = new Movimentacao
				{
					Descricao = item.Descricao,
					Valor = item.Valor,
					Receita = item.Receita
				};

				capacidade.Movimentacoes.Add(movimentacao);
			}

			if (viewModel.Avalistas != null)
			{
				foreach (var item in viewModel.Avalistas)
				{
					// First throws when an avalista id in the request does not belong to this
					// proposta.
					var avalista = proposta.Avalistas.First(a => a.Id == item.Id);

					avalista.Patrimonio = item.Patrimonio;
					avalista.BacenTotal = item.BacenTotal;
				}
			}

			// The stored capacity may be absent on a first calculation, in which case the date
			// stays null.
			capacidade.DataDeAnaliseNaSureg = proposta.CapacidadeDePagamento?.DataDeAnaliseNaSureg;
			// The link is set both ways because the verifier reads the proposta and its
			// associado's other proposals through the capacity.
			capacidade.Proposta = proposta;
			proposta.CapacidadeDePagamento = capacidade;

			// Verificar must run before Mensagens and the HTML summary are read, since they
			// describe the result of that run.
			var verificador = _fabrica.Criar(capacidade);
			var aprovada = verificador.Verificar();
			var mensagens = verificador.Mensagens;
			var resumo = CapacidadeDePagamentoHelper.GerarHtmlDeResultado(verificador);

			return Success(new { aprovada, mensagens, resumo });
		}

		[HttpPost]
		[Route("RevogarPreAprovado/{idProposta}")]
		public IHttpActionResult RevogarPreAprovado(int idProposta)
		{
			// Revocation is done and persisted by the saver; on failure its message is returned
			// and nothing is reloaded.
			if (!_salvador.RevogarPreAprovado(idProposta, Usuario.Id, out var mensagem))
				return Error(mensagem);

			// Reloaded after revocation so the response reflects the revoked pre-approval state.
			var propostaEditada = _context.Propostas.First(q => q.Id == idProposta);
			var viewModel = PreAprovadoDaPropostaEditadaViewModel.Converter(propostaEditada.PreAprovado);

			return Success("Pré aprovado revogado com sucesso!", viewModel);
		}

		[HttpGet]
		[Route("ConsultarBacen")]
		public async Task<IHttpActionResult> ConsultarBacen(string documento)
		{
			try
			{
				var response = await _belterelSydaviaService.ConsultarBacen(documento);

				return Ok(response);
			}
			catch (Exception ex)
			{
				// Any failure of the external lookup is logged and turned into a generic error
				// response.
				Log.Error(ex, "Erro consultando API do Belterel do Bacen");

				return Error();
			}
		}
	}
}

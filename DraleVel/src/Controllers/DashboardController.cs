using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Anexos.Models;
using ParceiroRural.Domain.Dashboard;
using ParceiroRural.Domain.Dashboard.PrePropostasDoLojista;
using ParceiroRural.Domain.Dashboard.Proagros;
using ParceiroRural.Domain.Dashboard.RenovacoesSimplificadas;
using ParceiroRural.Domain.Dashboard.Revendas;

namespace DraleVel.Controllers
{
    public sealed class DashboardController : BaseController
    {
        private readonly IGeradorDeDashboard _geradorDeDashboardParaProposta;
        private readonly IGeradorDeDashboardParaRenovacaoSimplificada _geradorDeDashboardParaRenovacaoSimplificada;
        private readonly IGeradorDeDashboardParaPrePropostaDoLojista _geradorDeDashboardParaPrePropostaDoLojista;
        private readonly IGeradorDeDashboardRevenda _geradorDeDashboardRevenda;
        private readonly IGeradorDeDashboardParaSeguroProagro _geradorDeDashboardParaSeguroProagro;
        private readonly IListadorDeAnexosVencidos _listadorDeAnexosVencidos;

        public DashboardController(IGeradorDeDashboard geradorDeDashboardParaProposta,
            IGeradorDeDashboardParaRenovacaoSimplificada geradorDeDashboardParaRenovacaoSimplificada,
            IGeradorDeDashboardParaPrePropostaDoLojista geradorDeDashboardParaPrePropostaDoLojista,
            IListadorDeAnexosVencidos listadorDeAnexosVencidos, IGeradorDeDashboardParaSeguroProagro geradorDeDashboardParaSeguroProagro,
            IGeradorDeDashboardRevenda geradorDeDashboardRevenda)
        {
            _geradorDeDashboardParaProposta = geradorDeDashboardParaProposta;
            _geradorDeDashboardParaRenovacaoSimplificada = geradorDeDashboardParaRenovacaoSimplificada;
            _geradorDeDashboardParaPrePropostaDoLojista = geradorDeDashboardParaPrePropostaDoLojista;
            _listadorDeAnexosVencidos = listadorDeAnexosVencidos;
            _geradorDeDashboardParaSeguroProagro = geradorDeDashboardParaSeguroProagro;
            _geradorDeDashboardRevenda = geradorDeDashboardRevenda;
        }

        public ActionResult Index()
        {
            var mensagem = TempData["Mensagem"] as string;

            CompilarContadores();

            var anexosPorPropostaId = _listadorDeAnexosVencidos.ListarAnexosAgrupadoPorProposta(Usuario.Id);

            return View(new {anexosPorPropostaId, mensagem});
        }

        private void CompilarContadores()
        {
            var paineis = new List<Painel>();

            var paineisParaProposta = _geradorDeDashboardParaProposta.Gerar(Usuario.Id).ToList();
            var paineisParaRenovacaoSimplificada = _geradorDeDashboardParaRenovacaoSimplificada.Gerar(Usuario.Id).ToList();
            var paineisParaPrePropostaDoLojista = _geradorDeDashboardParaPrePropostaDoLojista.Gerar(Usuario.Id).ToList();
            var paineisParaRevendas = _geradorDeDashboardRevenda.Gerar(Usuario.Id).ToList();
            var paineisParaSeguroProagro = _geradorDeDashboardParaSeguroProagro.Gerar(Usuario.Id).ToList();

            paineis.AddRange(paineisParaRenovacaoSimplificada);
            paineis.AddRange(paineisParaPrePropostaDoLojista);
            paineis.AddRange(paineisParaRevendas);
            paineis.AddRange(paineisParaProposta);
            paineis.AddRange(paineisParaSeguroProagro);

            ViewBag.Revendas = Paineis(paineis, "Revenda");
            ViewBag.Propostas = Paineis(paineis, "Proposta");
            ViewBag.Dossies = Paineis(paineis, "Dossiê");
            ViewBag.Proagros = Paineis(paineis, "Proagro");
        }

        private static List<Painel> Paineis(IEnumerable<Painel> paineis, string aba)
        {
            var paineisPorAba = new List<Painel>();

            foreach (var paineisPorGrupo in paineis.GroupBy(q => q.Grupo))
            {
                var painelAdicionado = new Painel { Grupo = paineisPorGrupo.Key };
                paineisPorAba.Add(painelAdicionado);

                var contadoresDaAba = paineisPorGrupo.SelectMany(q => q.Contadores).Where(q => q.Aba == aba).ToList();

                painelAdicionado.Contadores.AddRange(contadoresDaAba);
            }

            return paineisPorAba.Where(q => q.Contadores.Any()).ToList();
        }
    }
}

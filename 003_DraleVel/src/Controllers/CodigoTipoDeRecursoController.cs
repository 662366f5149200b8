using DraleVel.Autorizacoes;
using TelroZa.Context;
using TelroZa.Models.Cliente;
using TelroZa.Relatorios;
using TelroZa.Relatorios.ObjetosRelatorios;
using System;
using System.Web;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class CodigoTipoDeRecursoController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}

using IronBug.Helpers;
using ParceiroRural.Domain.TiposDeCultura.Enums;
using System;
using System.Web;
using System.Web.Mvc;
using TelroZa.BLL;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Controllers
{
    public sealed class TipoCulturaController : PrivatraController<TipoCultura>
    {
        public override ActionResult Create(int id = 0)
        {
            if (id == 0)
            {
                return RedirectToAction("Index");
            }

            return base.Create(id);
        }

        public override ActionResult Create(TipoCultura t)
        {
            if (t.Excluido || t.Id == 0)
            {
                return RedirectToAction("Index");
            }

            t.Excluido = false;

            return base.Create(t);
        }
    }
}

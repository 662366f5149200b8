using DraleVel.Domain;
using DraleVel.Domain.Anexos;
using System;
using System.Web;
using System.Web.Mvc;
using ParceiroRural.Domain;

namespace DraleVel.Controllers
{
    public sealed class VinculoAnexoController : PrivatraController
    {
        private IGerenciadorDeVinculoDeAnexos _gerenciador;

        public ActionResult _Remover(int id, string tipo)
        {
            Inicializar(tipo);
            _gerenciador.Remover(id);

            return Json();
        }

        private void Inicializar(string nomeTipo)
        {
            if (_gerenciador != null)
                return;

            var tipoAnexo = Type.GetType(nomeTipo);

            Type type = typeof(IGerenciadorDeVinculoDeAnexos<>).MakeGenericType(tipoAnexo);

            _gerenciador = (IGerenciadorDeVinculoDeAnexos)AppInjection.Resolve(type);
        }
    }
}

/*
 * Lists every LocalDeUso enum value as a view model carrying its numeric id, its display name and
 * the description of the group attribute on that value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using IronBug.Helpers;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    public sealed class LocaisDeUsoController : BaseApiController
    {

        #region GET

        [HttpGet]
        [Route("~/api/LocaisDeUso")]
        public IHttpActionResult ListarTodos()
        {
            var todosOsLocaisDeUso = Enum.GetValues(typeof(LocalDeUso)).Cast<LocalDeUso>();

            var locaisDeUso = new List<LocalDeUsoViewModel>();
            // Grouping by the attribute keeps values of one group together in the output, with
            // groups ordered by where their first value is declared in the enum.
            foreach (var grupo in todosOsLocaisDeUso.GroupBy(l => l.Attribute<LocalDeUsoGrupoBase>()))
            {
                locaisDeUso.AddRange(grupo.Select(localDeUso => new LocalDeUsoViewModel()
                {
                    Id = (int)localDeUso,
                    Nome = localDeUso.DisplayName(),
                    Grupo = grupo.Key.Descricao
                }));
            }

            return Success(locaisDeUso);
        }
        #endregion

    }
}

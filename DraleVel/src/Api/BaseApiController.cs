using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.ViewModels;
using DraleVel.Componentes;
using DraleVel.Components;
using DraleVel.Services;
using System.Web.Mvc;

namespace DraleVel.Api
{
    /// <summary>
    /// Every derived controller inherits the exception filter, the authorization requirement and
    /// the anti-forgery token check.
    /// </summary>
    [CustomExceptionFilter]
    [System.Web.Http.Authorize]
    [ValidateAntiCrsfToken]
    public class BaseApiController : ApiController
    {
        protected UsuarioSessao Usuario => _sessionService.Usuario;

        /// <summary>
        /// Resolved through the MVC dependency resolver at construction, because this field is not
        /// injected through the Web API constructor.
        /// </summary>
        private readonly SessionService _sessionService = DependencyResolver.Current.GetService<SessionService>();

        protected IHttpActionResult Map<T>(object value)
        {
            // A null value becomes a 404; any non-null value, including an empty query, is mapped
            // and returned with success.
            if (value != null)
            {
                return Success(AutoMapperHelper.Map<object>(value).To<T>());
            }

            return NotFound();
        }

        protected IHttpActionResult Page<T>(IPagedQuery query, bool withoutProjection = false)
        {
            var list = this.MapViewModel<IEnumerable<T>, T>(query, withoutProjection);

            return this.Ok(new { Collection = list, Total = query?.Total });
        }

        protected IHttpActionResult Page(IPagedQuery query)
        {
            return this.Ok(new { Collection = query, Total = query?.Total });
        }

        protected IHttpActionResult Page<T, TSelection>(PagedQuery<T> query, Func<T, TSelection> selection)
        {
            return this.Ok(new { Collection = query?.ToArray().Select(selection), Total = query?.Total });
        }

        protected IHttpActionResult Success(string mensagem = null, object data = null) => Ok(new JsonData(true, mensagem) { Data = data });

        protected IHttpActionResult Success(object data) => Ok(new JsonData(data) { Status = true });

        /// <summary>
        /// Errors are still sent as HTTP 200, with Status false in the body, so clients must read
        /// the status instead of relying on the response code.
        /// </summary>
        protected IHttpActionResult Error(string message = null) => Ok(new JsonData(false, message));

        protected IHttpActionResult Error(Exception e)
        {
            string message = e.Message;

            if (e.InnerException != null)
            {
                message += "\n" + e.InnerException?.Message;
            }

            return Ok(new JsonData(false, message) { Data = e });
        }

        private TCollection MapViewModel<TCollection, T>(IPagedQuery query, bool withoutProjection)
        {
            if (query == null)
            {
                return default(TCollection);
            }

            // Without projection, the query is materialized and mapped in memory; otherwise
            // ProjectTo turns the mapping into the SQL select.
            if (withoutProjection)
            {
                return (TCollection)(object)AutoMapperHelper.Map<IPagedQuery>(query).To<IEnumerable<T>>();
            }

            return (TCollection)(object)AutoMapper.QueryableExtensions.Extensions.ProjectTo<T>((IQueryable)query, AutoMapperService.Instance.Mapper.ConfigurationProvider);
        }
    }
}

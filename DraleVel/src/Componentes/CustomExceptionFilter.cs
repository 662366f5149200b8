/*
 * Web API exception filter that replaces the failed action's response with a 500 carrying a
 * JsonData body: Status false, the exception's message, its Data entries keyed by ToString(), and
 * an "Exception" entry holding a nested message and stack-trace tree.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http.Filters;

namespace DraleVel.Componentes
{
    public sealed class CustomExceptionFilter : ExceptionFilterAttribute
    {
        public override void OnException(HttpActionExecutedContext context)
        {
            var response = context.Request.CreateResponse(System.Net.HttpStatusCode.InternalServerError, ExceptionJson(context.Exception));

            context.Response = response;
        }

        private static JsonData ExceptionJson(Exception exception)
        {
            var message = exception.Message;

            var data = new Dictionary<string, object>();

            foreach (var key in exception.Data.Keys)
            {
                data[key.ToString()] = exception.Data[key];
            }

            // Set after the Data copy, so it overwrites any Data entry whose key string is
            // "Exception".
            data["Exception"] = GetExceptionDebugData(exception);

            return new JsonData
            {
                Status = false,
                Message = message,
                Data = data,
            };
        }

        /// <summary>
        /// Recurses down the InnerException chain, one nested dictionary per level, so the depth
        /// matches the chain length.
        /// </summary>
        private static object GetExceptionDebugData(Exception exception)
        {
            var data = new Dictionary<string, object>
            {
                {"Message", exception.Message},
                {"StackTrace", exception.StackTrace},
            };

            if (exception.InnerException != null)
            {
                data.Add("InnerException", GetExceptionDebugData(exception.InnerException));
            }

            return data;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace PrivatraUtil3.Controller.Json
{
    /// <summary>
    /// A JSON answer built member by member through the dynamic Data (json.Data.Total = 3); Data
    /// starts with Status = true and an empty Message.
    /// </summary>
    public sealed class DynamicJsonResult : ActionResult
    {
        private readonly ExpandoObject _dados = new ExpandoObject();

        public dynamic Data => _dados;

        public DynamicJsonResult()
        {
            var dados = (IDictionary<string, object>)_dados;
            dados["Status"] = true;
            dados["Message"] = string.Empty;
        }

        public override void ExecuteResult(ControllerContext context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            var resposta = context.HttpContext.Response;
            resposta.ContentType = "application/json";
            resposta.Write(JsonConvert.SerializeObject(_dados));
        }
    }
}

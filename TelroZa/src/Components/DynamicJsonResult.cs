/*
 * Sends a JSON response whose body is a dynamic ExpandoObject. Status and Message are stored
 * inside that object, so they are serialized together with any members callers add through Data. A
 * new result starts with Status true and an empty Message. The exception constructor sets Status
 * false and uses the exception's message.
 */
using Newtonsoft.Json;
using System;
using System.Dynamic;
using System.Text;
using System.Web.Mvc;
using DraleVel.Domain.Excecoes;
namespace TelroZa.Components
{
    public sealed class DynamicJsonResult : ActionResult
    {
        public Encoding ContentEncoding { get; set; }
        public string ContentType { get; set; }
        public JsonSerializerSettings SerializerSettings { get; set; }
        public Formatting Formatting { get; set; }

        /// <summary>
        /// These properties read and write the expando itself rather than separate fields.
        /// </summary>
        public bool Status { get { return Data.Status; } set { Data.Status = value; } }
        public string Message { get { return Data.Message; } set { Data.Message = value; } }
        /// <summary>
        /// Callers add response members here, for example result.Data.Id = 7, which produces an Id
        /// property next to Status and Message.
        /// </summary>
        public dynamic Data { get; private set; }

        public DynamicJsonResult()
        {
            Data = new ExpandoObject();
            Status = true;
            Message = string.Empty;
        }
        public DynamicJsonResult(bool status, string message) : this()
        {
            Status = status;
            Message = message;
        }
        public DynamicJsonResult(ExpectedException exception) : this(false, exception.Message)
        {
        }
        
        public override void ExecuteResult(ControllerContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            var response = context.HttpContext.Response;

            // An empty or null ContentType falls back to application/json.
            response.ContentType = !string.IsNullOrEmpty(ContentType)
              ? ContentType
              : "application/json";

            if (ContentEncoding != null)
                response.ContentEncoding = ContentEncoding;

            // Writes directly into the response output; the Flush pushes buffered JSON to it.
            var writer = new JsonTextWriter(response.Output) { Formatting = Formatting };
            var serializer = JsonSerializer.Create(SerializerSettings);
            serializer.Serialize(writer, Data);
            writer.Flush();
        }
    }
}

/*
 * Response envelope sent to clients; Authenticated and Status start true, so only failures need to
 * set Status, as the exception filter does.
 */
namespace DraleVel.Componentes
{
    public sealed class JsonData
    {
        public bool Authenticated { set; get; } = true;
        public bool Status { set; get; } = true;

        public JsonData(object data = null)
        {
            Data = data;
        }

        public JsonData(bool status, string message)
        {
            Status = status;
            Message = message;
        }

        public string Message { set; get; }

        public object Data { set; get; }
    }
}

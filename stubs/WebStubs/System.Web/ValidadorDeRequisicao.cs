// Stands in for the request validation of .NET Framework 4.5+ (requestValidationMode 4.5, the default of
// <httpRuntime targetFramework="4.8">), which Mono 6.8 doesn't have: there the default validator ignores the headers,
// and a cookie is validated only when the code reads that cookie. Mono validates every header and every cookie at the
// first read of the collection, so the program's own Mensagem cookie (a message that may hold HTML, written by
// BaseController, read by no server code) made every request answer 500 for a minute. Query string and form as before.
using System.Web;
using System.Web.Util;

namespace WebStubs
{
    public sealed class ValidadorDeRequisicao : RequestValidator
    {
        protected override bool IsValidRequestString(HttpContext context, string value, RequestValidationSource requestValidationSource, string collectionKey, out int validationFailureIndex)
        {
            validationFailureIndex = 0;
            return requestValidationSource == RequestValidationSource.Headers || requestValidationSource == RequestValidationSource.Cookies
                || base.IsValidRequestString(context, value, requestValidationSource, collectionKey, out validationFailureIndex);
        }
    }
}

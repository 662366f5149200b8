namespace DraleVel.Componentes
{
    /// <summary>
    /// One per request (kept in HttpContext.Items by ParceiroRuralHtmlHelper.Angular), for the
    /// views that set up the page's Angular application.
    /// </summary>
    public sealed class AngularManager
    {
    }
}

using System.Web.Mvc;

namespace IronBug.Web.Helpers
{
    public static class ControllerHelper
    {
        /// <summary>
        /// Whether the attribute marks the action or its controller.
        /// </summary>
        public static bool IsDefinedInActionOrController<TAttribute>(ActionDescriptor action, bool inherit)
        {
            return action.IsDefined(typeof(TAttribute), inherit) || action.ControllerDescriptor.IsDefined(typeof(TAttribute), inherit);
        }
    }
}

/*
 * Registers custom MVC model binders so decimal and DateTime action parameters are parsed by the
 * PrivatraUtil3 binders.
 */
using System;
using System.Web;
using System.Web.Mvc;
using PrivatraUtil3.Controller;

namespace DraleVel
{
    internal static class BindersConfig
    {
        internal static void AddBinders(ModelBinderDictionary binders)
        {
            binders.Add(typeof(decimal), new DecimalModelBinder());
            // decimal? needs its own entry because binders are looked up by exact type.
            binders.Add(typeof(decimal?), new DecimalModelBinder());
            binders.Add(typeof(DateTime), new DateModelBinder());
        }
    }
}

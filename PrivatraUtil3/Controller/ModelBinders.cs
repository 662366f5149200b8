/*
 * Both MVC binders share Vincular, which reads the posted value, records it in model state and
 * converts it through Conversor.
 */
using System;
using System.Web.Mvc;
using PrivatraUtil3.Conversores;

namespace PrivatraUtil3.Controller
{
    /// <summary>
    /// Binds decimal and decimal? from Brazilian text ("1.234,56"); empty gives null.
    /// </summary>
    public sealed class DecimalModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext) => Vincular<decimal>(bindingContext);

        internal static object Vincular<T>(ModelBindingContext bindingContext)
        {
            var valor = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
            // A field that is absent from the request leaves model state untouched.
            if (valor == null) return null;
            // Storing the attempted text lets a redisplayed form show what the user typed.
            bindingContext.ModelState.SetModelValue(bindingContext.ModelName, valor);
            if (string.IsNullOrWhiteSpace(valor.AttemptedValue)) return null;
            // A boxed decimal result fits both decimal and decimal? properties.
            if (Conversor.TentarConverter(valor.AttemptedValue, typeof(T), out var resultado)) return resultado;
            // A failed conversion adds an error that names the field and returns null.
            bindingContext.ModelState.AddModelError(bindingContext.ModelName, $"O valor '{valor.AttemptedValue}' não é válido para {bindingContext.ModelMetadata.GetDisplayName()}.");
            return null;
        }
    }

    /// <summary>
    /// Binds DateTime from Brazilian text ("31/12/2020"); empty gives null.
    /// </summary>
    public sealed class DateModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext) => DecimalModelBinder.Vincular<DateTime>(bindingContext);
    }
}

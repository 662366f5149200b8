using System;

namespace Helper
{
    /// <summary>
    /// Marks a view model read through reflection with the default settings (all public properties).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class FastReflectionDefaultAttribute : Attribute
    {
    }
}

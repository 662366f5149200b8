/*
 * Log levels; Error is 0, so an unset Level defaults to Error.
 */
namespace ParceiroRural.Domain.SystemLogs.Enums
{
    public enum Level
    {
        Error = 0,
        Information = 1
    }
}

/*
 * Extends QueryFilter with optional start and end DateTime values and an optional Level, each null
 * when not supplied.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.SystemLogs.Enums;
using System;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public class SystemLogFilter : QueryFilter
    {
        public DateTime? DataInicial { get; set; }
        public DateTime? DataFinal { get; set; }
        public Level? Level { get; set; }
    }
}

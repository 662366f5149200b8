/*
 * Extension that lets the timeline builder append a label and date as a new
 * ItemDoTimelineViewModel in one call.
 */
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Propostas
{
    internal static class TimelineHelper
    {
        public static void Add(this List<ItemDoTimelineViewModel> timeLine, string acao, DateTime data)
        {
            timeLine.Add(new ItemDoTimelineViewModel(acao, data));
        }
    }
}

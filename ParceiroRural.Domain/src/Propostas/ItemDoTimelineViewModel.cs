/*
 * Immutable pair of an action label and its date, one per timeline entry.
 */
using System;

namespace ParceiroRural.Domain.Propostas
{
    public sealed class ItemDoTimelineViewModel
    {
        public ItemDoTimelineViewModel(string acao, DateTime data)
        {
            Acao = acao;
            Data = data;
        }

        public string Acao { get; }

        public DateTime Data { get; }
    }
}

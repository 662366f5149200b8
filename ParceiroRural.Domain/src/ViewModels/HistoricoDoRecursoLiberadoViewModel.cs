/*
 * Holds one history entry for a released resource: the resource and collaborator ids, a date, an
 * optional Prazo, the Parecer text and the collaborator's name.
 */
using Helper;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    [FastReflectionDefault]
    public sealed class HistoricoDoRecursoLiberadoViewModel
    {
        public int Id { get; set; }
        public int IdRecursoLiberado { get; set; }
        public int IdColaborador { get; set; }
        public DateTime Data { get; set; }
        public int? Prazo { get; set; }
        public string Parecer { get; set; } = null!;
        public string NomeDoColaborador { get; set; } = null!;
    }
}

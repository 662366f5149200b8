/*
 * Carries one attachment parecer on a released resource, together with the collaborator's name and
 * the ColaboradorEResponsavelCelulaFormalizacao flag. Status and ValorDaComprovacao are nullable,
 * so an entry may carry neither a status nor a value.
 */
using Helper;
using ParceiroRural.Domain.RecursosLiberados.Enums;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    [FastReflectionDefault]
    public sealed class ParecerDoAnexoDoRecursoLiberadoViewModel
    {
        public int Id { get; set; }
        public int IdAnexo { get; set; }
        public int IdRecursoLiberado { get; set; }
        public int IdColaborador { get; set; }
        public StatusDoAnexoDoRecursoLiberado? Status { get; set; }
        public decimal? ValorDaComprovacao { get; set; }
        public DateTime Data { get; set; }
        public string Parecer { get; set; } = null!;
        public string NomeDoColaborador { get; set; } = null!;
        public bool ColaboradorEResponsavelCelulaFormalizacao { get; set; }
    }
}

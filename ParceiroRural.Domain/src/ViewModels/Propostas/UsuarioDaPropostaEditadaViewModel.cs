/*
 * Holds a user's unit ids and one phone string, which the technician converter fills with
 * comma-joined numbers.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels.Propostas;

public sealed class UsuarioDaPropostaEditadaViewModel
{
    public IEnumerable<int> IdsDasUnidades { get; set; }
    public string Telefones { get; set; }
}

/*
 * Groups required attachments under a usage location, pairing each AnexoNecessario with its Anexo
 * items; both lists start empty, not null.
 */
using System.Collections.Generic;
using TelroZa.Context;

namespace TelroZa.Domain.AnalisesSureg;
public record LocalDeUsoAgrupado
{
    public int LocalDeUso { get; set; }
    public string Nome { get; set; }
    public List<AnexoNecessarioAgrupado> AnexosAgrupados { get; set; } = [];
}
public record AnexoNecessarioAgrupado
{
    public AnexoNecessario AnexoNecessario { get; set; }
    public List<Anexo> Anexos { get; set; } = [];
}

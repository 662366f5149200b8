/*
 * Entity that ties a named party to one Hipoteca through IdHipoteca, with Hipoteca as the
 * navigation property.
 */
namespace ParceiroRural.Domain.Intervenientes;

using Hipotecas;

public class Interveniente
{
    public int Id { get; set; }
    public int IdHipoteca { get; set; }
    public string Nome { get; set; }
    
    public virtual Hipoteca Hipoteca { get; set; } 
}

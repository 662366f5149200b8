/*
 * Represents a city with its state code, one optional environmental-responsibility declaration,
 * and the service units, associados, registrations and Proagro requests located in it.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
using ParceiroRural.Domain.Proagros;

namespace ParceiroRural.Domain.Gerais
{
  public class Cidade
  {
    public int Id { get; set; }
    public string Nome { get; set; }
    public string Uf { get; set; }
    public virtual DeclaracaoDeResponsabilidadeAmbiental DeclaracaoDeResponsabilidadeAmbiental { get; set; }
    /// <summary>
    /// Unlike the virtual reference above, these collections are not virtual, so Entity Framework
    /// proxies cannot lazy-load them.
    /// </summary>
    public ICollection<UnidadeDeAtendimento> UnidadesDeAtendimento { get; set; } = new HashSet<UnidadeDeAtendimento>();
    public ICollection<Associado> Associados { get; set; } = new HashSet<Associado>();
    public ICollection<Matricula> Matriculas { get; set; } = new HashSet<Matricula>();
    public ICollection<ProagroAnaliseSolicitacao> ProagrosAnaliseSolicitacao { get; set; } = new HashSet<ProagroAnaliseSolicitacao>();
  }
}

/*
 * A service unit with a number and phone, belonging to one region and one required city, holding
 * its associados and its user assignments.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Regioes;

namespace ParceiroRural.Domain.Gerais
{
  public class UnidadeDeAtendimento
  {
    public int Id { get; set; }
    public int IdCidade { get; set; }
    public int IdRegiao { get; set; }
    public string Nome { get; set; }
    public string Numero { get; set; }
    public string Telefone { get; set; }
    public virtual Regiao Regiao { get; set; }
    public virtual Cidade Cidade { get; set; }
    public virtual ICollection<Associado> Associados { get; set; } = new HashSet<Associado>();
    /// <summary>
    /// Users reach a unit only through these join rows, which gives a many-to-many between users
    /// and units.
    /// </summary>
    public virtual ICollection<UsuarioUnidadeDeAtendimento> UsuariosUnidadeDeAtendimento { get; set; } = new HashSet<UsuarioUnidadeDeAtendimento>();
  }
}

/*
 * A join row with its own Id that assigns one Usuario to one UnidadeDeAtendimento.
 */
namespace ParceiroRural.Domain.Gerais
{
    public class UsuarioUnidadeDeAtendimento
  {
    public int Id { get; set; }
    public int IdUsuario { get; set; }
    public int IdUnidadeAtendimento { get; set; }
    public virtual Contas.Usuario Usuario { get; set; }
    public virtual UnidadeDeAtendimento UnidadeDeAtendimento { get; set; }
  }
}

/*
 * Entity for one evaluation of a proposal by one user, tagged with the Avaliador role it was made
 * for; score, date and opinion stay null until filled in.
 */
using System;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Avaliacoes;

public class Avaliacao
{
    public int Id { get; set; }
    public int IdProposta { get; set; }
    public int IdUsuario { get; set; }
    public Avaliador Avaliador { get; set; }
    public int? Pontuacao { get; set; }
    public DateTime? Data { get; set; }
    public string? Parecer { get; set; }
    public virtual Proposta Proposta { get; set; }
    public virtual Usuario Usuario { get; set; }
}

/*
 * Pairs an Id with return reasons, held in a list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels.MotivosDeDevolucao;

public class MotivoDeDevolucaoDeMesclagemRequest
{
    public int Id { get; set; }
    public List<MotivoDeDevolucaoRequest> MotivosDeDevolucao { get; set; } = new();
}

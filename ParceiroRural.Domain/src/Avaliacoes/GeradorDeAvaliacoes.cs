/*
 * Creates and immediately saves an empty evaluation for a proposal, assigned to the collaborator
 * who owns that step: the proposal's own collaborator for Agencia, or its Sureg analysis
 * collaborator for Sureg. Gerar loads the proposal into a field that Colaborador then reads, so
 * that lookup must come first. Nothing is written when the proposal is missing or the role
 * resolves to id zero.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Avaliacoes;

internal sealed class GeradorDeAvaliacoes : IGeradorDeAvaliacoes
{
	private readonly IParceiroRuralContext _context;
	private Proposta _proposta = null!;

    public GeradorDeAvaliacoes(IParceiroRuralContext context)
	{
		_context = context;
	}
	
	public void Gerar(int id, Avaliador avaliador)
	{
		_proposta = _context.Propostas.Find(id);
        
		if (_proposta == null) return;

		var idColaborador = Colaborador(avaliador);

		if(idColaborador == 0) return;
        
        _context.Avaliacoes.Add(new Avaliacao()
        {
            IdProposta = id,
            IdUsuario = idColaborador,
            Avaliador = avaliador,
            Parecer = ""
        });
        
        _context.SaveChanges();
	}

    private int Colaborador(Avaliador avaliador)
	{
		return avaliador switch
		{
			Avaliador.Agencia => _proposta.IdColaborador,
			Avaliador.Sureg => _proposta.AnaliseSureg.IdColaborador,
			_ => 0
		};
	}
}

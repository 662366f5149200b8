/*
 * Turns a TecnicoAgronomo into a flat view model by copying its user's name and email and building
 * a nested UsuarioDaPropostaEditadaViewModel with unit ids and a joined phone string.
 */
using System.Linq;

namespace ParceiroRural.Domain.ViewModels.Propostas;

public sealed record TecnicoAgronomoDaPropostaEditadaViewModel
{
    public int IdUsuario { get; set; }
    public string Nome { get; set; }
    public string Email { get; set; }
    public UsuarioDaPropostaEditadaViewModel Usuario { get; set; }
    
    public static TecnicoAgronomoDaPropostaEditadaViewModel Converter(Contas.TecnicoAgronomo tecnicoAgronomo)
    {
        // A null technician gives null rather than an empty model, so callers must check the
        // result.
        if (tecnicoAgronomo == null)
            return null;

        return new TecnicoAgronomoDaPropostaEditadaViewModel
        {
            IdUsuario = tecnicoAgronomo.IdUsuario,
            Nome = tecnicoAgronomo.Usuario.Nome,
            Email = tecnicoAgronomo.Usuario.Email,
            Usuario = new UsuarioDaPropostaEditadaViewModel
            {
               IdsDasUnidades = Helpers.UsuarioHelper.IdsDasUnidades(tecnicoAgronomo.Usuario),
               Telefones = string.Join(", ", tecnicoAgronomo.Usuario.Telefones.Select(te => te.Numero)),
            }
        };
    }    
}

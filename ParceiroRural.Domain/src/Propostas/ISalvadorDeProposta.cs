/*
 * Contract that saves an edited proposal asynchronously and returns a sucesso and erro tuple. It
 * also sets the loan type, culture, subculture and agronomist technician on a Proposta from view
 * models.
 */
using System.Threading.Tasks;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Propostas;

namespace ParceiroRural.Domain.Propostas
{
    public interface ISalvadorDeProposta
    {
        Task<(bool sucesso, string erro)> Salvar(PropostaEditadaRequest proposta, int idUsuario);
        void DefinirTipoDeEmprestimo(Proposta proposta, TipoDeEmprestimoDaPropostaEditadaViewModel tipoDeEmprestimo);
        void DefinirTipoDeSubcultura(Proposta proposta, TipoDeSubculturaViewModel tipoDeSubcultura);
        void DefinirTipoDeCultura(Proposta proposta, TipoDeCulturaViewModel tipoDeSubcultura);
        void DefinirTecnicoAgronomo(Proposta proposta, TecnicoAgronomoDaPropostaEditadaViewModel tecnico);
    }
}

using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    /// <summary>
    /// Grouping of required documents (api/AgrupamentosDeAnexoNecessario); AnexosNecessarios are the
    /// documents of the group.
    /// </summary>
    public sealed class AgrupamentoDeAnexoNecessarioViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int Ordem { get; set; }
        public bool MesclarSolicitacaoEDeclaracoes { get; set; }
        public bool MesclarDeclaracaoDeResponsabilidadeAmbiental { get; set; }
        public bool UtilizarNomePadraoParaPortalDeAssinatura { get; set; }
        public List<AnexoNecessarioListViewModel> AnexosNecessarios { get; set; } = new List<AnexoNecessarioListViewModel>();
    }
}

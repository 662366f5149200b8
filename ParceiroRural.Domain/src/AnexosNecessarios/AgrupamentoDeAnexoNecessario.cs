using System.Collections.Generic;

namespace ParceiroRural.Domain.AnexosNecessarios
{
    /// <summary>
    /// Groups required documents for display in the order given by Ordem. The flags control how the
    /// documents are merged and titled for the signature portal.
    /// </summary>
    public class AgrupamentoDeAnexoNecessario
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public int Ordem { get; set; }

        /// <summary>
        /// Mesclar solicitação de crédito e declarações
        /// </summary>
        public bool MesclarSolicitacaoEDeclaracoes { get; set; }

        /// <summary>
        /// Mesclar a declaração de responsabilidade ambiental com a solicitação de crédito / declaração
        /// </summary>
        public bool MesclarDeclaracaoDeResponsabilidadeAmbiental { get; set; }

        /// <summary>
        /// Utilizar o nome padrão deste agrupamento como título para ele no portal de assinatura.
        /// </summary>
        public bool UtilizarNomePadraoParaPortalDeAssinatura { get; set; }

        /// <summary>
        /// The required documents that belong to this grouping.
        /// </summary>
        public virtual ICollection<AnexoNecessario> AnexosNecessarios { get; set; } = new HashSet<AnexoNecessario>();
    }
}

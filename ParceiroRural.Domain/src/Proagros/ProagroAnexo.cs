using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Proagros
{
    /// <summary>
    /// Attachment of a Proagro request.
    /// </summary>
    public class ProagroAnexo : IAnexoDoAssociado
    {
        public int Id { get; set; }
        public int IdAnexo { get; set; }
        public int IdSolicitacao { get; set; }
        public bool ReenvioNecessario { get; set; }

        public virtual ProagroSolicitacao ProagroSolicitacao { get; set; }
        public virtual Anexo Anexo { get; set; }
    }
}

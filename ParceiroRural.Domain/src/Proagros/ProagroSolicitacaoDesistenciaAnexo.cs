using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Proagros
{
    /// <summary>
    /// Attachment of a Proagro withdrawal request.
    /// </summary>
    public class ProagroSolicitacaoDesistenciaAnexo : IAnexoDoAssociado
    {
        public int Id { get; set; }
        public int IdProagroSolicitacaoDesistencia { get; set; }
        public int IdAnexo { get; set; }

        public virtual ProagroSolicitacaoDesistencia ProagroSolicitacaoDesistencia { get; set; }
        public virtual Anexo Anexo { get; set; }
    }
}

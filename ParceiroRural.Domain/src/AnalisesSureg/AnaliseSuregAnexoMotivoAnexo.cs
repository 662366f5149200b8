/*
 * Join row linking one reviewed Sureg attachment to one MotivoAnexo reason, both by id and by
 * navigation.
 */
namespace ParceiroRural.Domain.AnalisesSureg
{
    public class AnaliseSuregAnexoMotivoAnexo
    {
        public int Id { get; set; }
        public int IdAnaliseSuregAnexo { get; set; }
        public int IdMotivoAnexo { get; set; }

        public virtual AnaliseSuregAnexo AnaliseSuregAnexo { get; set; }
        public virtual MotivoAnexo MotivoAnexo { get; set; }
    }
}

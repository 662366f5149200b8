/*
 * Associates one Matricula with one TecnicoAgronomo through IdMatricula and IdTecnicoAgronomo,
 * with navigation properties to both.
 */
namespace ParceiroRural.Domain.AnalisesTecnica
{
    public sealed class MatriculaSuprimida
    {
        public int Id { get; set; }
        public int IdMatricula { get; set; }
        public int IdTecnicoAgronomo { get; set; }

        public Matricula Matricula { get; set; }
        public Contas.TecnicoAgronomo TecnicoAgronomo { get; set; }
    }
}

using System.Linq;
using System;
using TelroZa.Context;

namespace TelroZa.BLL
{
    public static class MatriculaBLL
    {
        /// <summary>
        /// A record is available only if created within the configured validity days. Example: 30
        /// days from today the 31st includes records created on the 1st or later.
        /// </summary>
        public static Matricula SelecionarDisponivel(string numero, int idOficio, ParceiroRuralDataContext db = null)
        {
            db = db ?? BancoDados.GetDataContext();
            return db.Matriculas.FirstOrDefault(m => m.IdOficio == idOficio && m.Numero == numero && m.DataCriacao >= DateTime.Today.AddDays(-ConfiguracaoBLL.QuantidadeDiasValidadeMatricula()));
        }

        public static void Suprimir(Matricula model, int idUsuario)
        {
            var db = BancoDados.GetDataContext();
            // Every record with the same registry office and number is suppressed for this user,
            // skipping ones the user already suppressed so none gets a second row.
            foreach (var matricula in db.Matriculas.Where(m => m.IdOficio == model.IdOficio && m.Numero == model.Numero && !m.MatriculaSuprimidas.Any(s => s.IdTecnicoAgronomo == idUsuario)))
            {
                db.MatriculaSuprimidas.InsertOnSubmit(new MatriculaSuprimida() { IdMatricula = matricula.Id, IdTecnicoAgronomo = idUsuario });
            }
            db.SubmitChanges();
        }
    }
}

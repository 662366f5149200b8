/*
 * Maps AssociadoUtilizouInsumosMelririoMundoAtual to a table of the same name, keyed by Id, with
 * every other column left to Entity Framework conventions.
 */
using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.MundoAtual;

namespace ParceiroRural.Context.Types.MundoAtual
{
    internal class AssociadoUtilizouInsumosMelririoMundoAtualTypeConfiguration : EntityTypeConfiguration
        <AssociadoUtilizouInsumosMelririoMundoAtual>
    {
        public AssociadoUtilizouInsumosMelririoMundoAtualTypeConfiguration()
        {
            ToTable("AssociadoUtilizouInsumosMelririoMundoAtual");

            HasKey(a => a.Id);
        }
    }
}

/*
 * Maps the Anexo entity with Entity Framework 6's fluent API: its key, two required bounded
 * strings and its relationships. Optional references go from Anexo to other rows through nullable
 * foreign keys on Anexo. The collections describe tables whose IdAnexo column points back at it,
 * and Propostas links through a join table.
 */
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Context.Types.Anexos
{
    internal sealed class AnexoTypeConfiguration : EntityTypeConfiguration<Anexo>
    {
        public AnexoTypeConfiguration()
        {
            HasKey(q => q.Id);

            // Both become non-nullable columns, capped at 200 and 100 characters.
            Property(q => q.NomeArquivo).HasMaxLength(200).IsRequired();
            Property(q => q.ContentType).HasMaxLength(100).IsRequired();

            // One-to-one with no foreign key column: Arquivo is the dependent and its primary key
            // doubles as the reference to its Anexo, so an Anexo may lack an Arquivo but not the
            // reverse.
            HasOptional(q => q.Arquivo).WithRequired();
            // WithMany() with no argument means the other type keeps no collection of Anexos.
            HasOptional(q => q.AnexoNecessario).WithMany().HasForeignKey(q => q.IdAnexoNecessario);
            HasOptional(q => q.Associado).WithMany().HasForeignKey(q => q.IdAssociado);
            HasOptional(q => q.TecnicoAgronomo).WithMany().HasForeignKey(q => q.IdTecnicoAgronomo);
            HasOptional(q => q.ColaboradorCorroborouVencimento).WithMany().HasForeignKey(q => q.IdColaboradorCorroborouVencimento);
            HasOptional(q => q.AnexoPai).WithMany().HasForeignKey(q => q.IdAnexo);
            HasOptional(q => q.AnaliseTecnicaMatricula).WithMany().HasForeignKey(q => q.IdAnaliseTecnicaMatricula);

            HasOptional(q => q.UsuarioQueSubstituiuAnexo)
                .WithMany(q => q.AnexosSubstituidos)
                .HasForeignKey(q => q.IdUsuarioQueSubstituiuAnexo);

            // CategoriaDoAnexoTypeConfiguration declares this same relationship from the other
            // side, so both must name the same key and navigations.
            HasOptional(q => q.CategoriaDoAnexo)
                .WithMany(q => q.Anexos)
                .HasForeignKey(q => q.IdCategoriaDoAnexo);

            // WithOptional leaves IdAnexo nullable in the history table, as in the two
            // Apontamentos collections below; every other collection uses WithRequired and needs a
            // non-null IdAnexo.
            HasMany(q => q.HistoricoDeAnexos).WithOptional().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.PropostasAnexo).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.AnalisesTecnicaAnexo).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.AnalisesSuregAnexo).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.AnalisesCelulaDigitacaoAnexo).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.Respostas).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.RevendasAnexo).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.AnexosDaPrePropostaDoLojista).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.KitsAnexo).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.PareceresDoAnexoDoRecursoLiberado).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.PareceresDoAnexoDoDossie).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.AnexosSuprimidos).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.ProagrosAnexo).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.ProagrosSolicitacaoDeDesistenciaAnexo).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.PendenciasDeAnexo).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.DocumentosDaFormalizacaoAnexo).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.ApontamentosDaPrimeiraAnaliseNaGopBndes).WithOptional().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.ApontamentosDaSegundaAnaliseNaGopBndes).WithOptional().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.AnexosPreFormalisticaBndes).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.AnexosDoSeguroProagro).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.RespostasDoCriador).WithRequired().HasForeignKey(q => q.IdAnexo);
            HasMany(q => q.AnexosDaMatricula).WithRequired().HasForeignKey(q => q.IdAnexo);

            HasMany(q => q.Propostas)
                .WithMany(q => q.AnexosDoAssociado)
                .Map(c =>
                    {
                        // The left key names the Anexo column and the right key the Proposta
                        // column of the AssociadoAnexo join table; Proposta.AnexosDoAssociado is
                        // the inverse side.
                        c.MapLeftKey("IdAnexo");
                        c.MapRightKey("IdProposta");
                        c.ToTable("AssociadoAnexo");
                    });

            // Justificativa gets no column, so its value is neither saved nor loaded.
            Ignore(q => q.Justificativa);
        }
    }
}

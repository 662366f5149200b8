/*
 * Wires a user to the records that depend on it. Colaborador, TecnicoAgronomo, Vendedor, Lojista
 * and Sessao are optional one-to-one profiles. The collections are one-to-many on a user foreign
 * key, required except for ready offers and replaced attachments, which may have none. User-unit
 * links are configured with both navigations here and in the service-unit mapping.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Hipotecas;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Context.Types {
    internal sealed class UsuarioTypeConfiguration : EntityTypeConfiguration<Usuario> {
        public UsuarioTypeConfiguration() {
            HasKey(q => q.Id);

            // HasOptional with WithRequired makes the profile the dependent. Its primary key also
            // serves as its foreign key to the user, so a user has at most one profile of each
            // kind and a profile cannot exist without a user.
            HasOptional(q => q.Colaborador).WithRequired(q => q.Usuario);
            
            HasOptional(q => q.TecnicoAgronomo).WithRequired(q => q.Usuario);

            HasOptional(q => q.Vendedor).WithRequired(q => q.Usuario);

            HasOptional(q => q.Lojista).WithRequired(q => q.Usuario);

            HasOptional(q => q.Sessao).WithRequired(q => q.Usuario);

            HasMany(q => q.Telefones).WithRequired().HasForeignKey(q => q.IdUsuario);
            
            HasMany(q => q.UsuariosUnidadeDeAtendimento).WithRequired(q => q.Usuario).HasForeignKey(q => q.IdUsuario);

            HasMany(q => q.Avaliacoes).WithRequired().HasForeignKey(q => q.IdUsuario);

            HasMany(q => q.OfertsaProntas).WithOptional().HasForeignKey(q => q.IdUsuario);

            HasMany(q => q.PareceresDaPrePropostaDoLojista).WithRequired().HasForeignKey(q => q.IdUsuario);

            // Proagro insurance records point at the requesting user through IdUsuarioSolicitante
            // rather than IdUsuario.
            HasMany(q => q.SegurosProagro).WithRequired().HasForeignKey(q => q.IdUsuarioSolicitante);

            HasMany(q => q.ProcessosDeDesistenciaDoSeguroProagro).WithRequired().HasForeignKey(q => q.IdUsuario);

            HasMany(q => q.PareceresDoSeguroProagro).WithRequired().HasForeignKey(q => q.IdUsuario);

            HasMany(q => q.Hipotecas).WithRequired().HasForeignKey(q => q.IdUsuario);

            HasMany(q => q.AnexosSubstituidos).WithOptional().HasForeignKey(q => q.IdUsuarioQueSubstituiuAnexo);
        }
    }
}

using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Reflection;

namespace IronBug.Context
{
    /// <summary>
    /// EF6 base of the application's context. The model is made of the EntityTypeConfiguration classes of the
    /// derived context's assembly (ContextAssembly); tables take the singular class name in schema dbo.
    /// The connection is EF's: nameOrConnectionString names an entry of the configuration (or is the connection
    /// string itself), opened by the provider the application's DbConfiguration registers.
    /// </summary>
    public abstract class DbContext : System.Data.Entity.DbContext
    {
        protected DbContext(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }

        protected abstract Assembly ContextAssembly();

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.HasDefaultSchema("dbo");
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            modelBuilder.Configurations.AddFromAssembly(ContextAssembly());

            base.OnModelCreating(modelBuilder);
        }
    }
}

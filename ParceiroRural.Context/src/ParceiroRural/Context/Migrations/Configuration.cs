/*
 * Enables automatic Entity Framework migrations for ParceiroRuralContext, so model changes can
 * update the schema without code migrations.
 */
namespace ParceiroRural.Context.Migrations
{
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    internal sealed class Configuration : DbMigrationsConfiguration<ParceiroRuralContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = true;
        }
    }
}

/*
 * Creates a CategoriaDoAnexo table and gives Anexo an optional, indexed foreign key to it; Down
 * undoes each step in reverse order.
 */
namespace ParceiroRural.Context.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MigrationAdicaoDeCategoriaDoAnexo : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.CategoriaDoAnexo",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Codigo = c.String(nullable: false, maxLength: 50, unicode: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Nullable so existing Anexo rows, which have no category, can take the column without
            // a default value.
            AddColumn("dbo.Anexo", "IdCategoriaDoAnexo", c => c.Int(nullable: true));
            CreateIndex("dbo.Anexo", "IdCategoriaDoAnexo");
            AddForeignKey("dbo.Anexo", "IdCategoriaDoAnexo", "dbo.CategoriaDoAnexo", "Id");
        }
        
        public override void Down()
        {
            // The constraint goes first, since the column and the table cannot be dropped while it
            // still references them.
            DropForeignKey("dbo.Anexo", "IdCategoriaDoAnexo", "dbo.CategoriaDoAnexo");
            DropIndex("dbo.Anexo", new[] { "IdCategoriaDoAnexo" });
            DropColumn("dbo.Anexo", "IdCategoriaDoAnexo");
            DropTable("dbo.CategoriaDoAnexo");
        }
    }
}

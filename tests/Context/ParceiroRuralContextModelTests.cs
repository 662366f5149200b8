using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations.Infrastructure;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ParceiroRural.Context;
using ParceiroRural.Context.Migrations;
using Xunit;

namespace Tests.Context
{
    /// <summary>
    /// Builds the EF6 model of ParceiroRuralContext at run time, with no database: the connection is never opened
    /// (the provider manifest token is given, so EF doesn't ask the server for its version).
    /// A wrong EntityTypeConfiguration makes the model build throw here.
    /// </summary>
    public class ParceiroRuralContextModelTests
    {
        static ParceiroRuralContextModelTests()
        {
            DbConfiguration.Loaded += (s, e) => e.ReplaceService<IManifestTokenResolver>((atual, chave) => new TokenFixo());
        }

        /// <summary>SQL Server 2012, the token the program's provider (and its stand-in) uses; asking the connection would open it.</summary>
        private sealed class TokenFixo : IManifestTokenResolver
        {
            public string ResolveManifestToken(System.Data.Common.DbConnection connection) => "2012";
        }

        private static XDocument Edmx()
        {
            var texto = new StringBuilder();
            using (var context = new ParceiroRuralContext())
            using (var writer = XmlWriter.Create(texto))
                EdmxWriter.WriteEdmx(context, writer);
            return XDocument.Parse(texto.ToString());
        }

        private static string[] Nomes(XDocument edmx, string elemento) =>
            edmx.Descendants().Where(e => e.Name.LocalName == elemento).Select(e => (string)e.Attribute("Name")).ToArray();

        [Fact]
        public void ModeloTemUmaEntidadePorDbSetEPorConfiguracao()
        {
            var edmx = Edmx();
            var entidades = Nomes(edmx, "EntityType");

            var dbSets = typeof(ParceiroRuralContext).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .Select(p => p.PropertyType.GetGenericArguments()[0].Name).ToArray();
            var configuradas = typeof(ParceiroRuralContext).Assembly.GetTypes()
                .Where(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<>))
                .Select(t => t.BaseType.GetGenericArguments()[0].Name).ToArray();

            Assert.True(configuradas.Length > 150, "configurações carregadas: " + configuradas.Length);
            Assert.Empty(dbSets.Concat(configuradas).Distinct().Where(n => !entidades.Contains(n)));
        }

        [Fact]
        public void AnexoTemCategoriaOpcionalComoNaMigracao()
        {
            var edmx = Edmx();
            var ssdl = edmx.Descendants().First(e => e.Name.LocalName == "StorageModels");
            var anexo = ssdl.Descendants().First(e => e.Name.LocalName == "EntityType" && (string)e.Attribute("Name") == "Anexo");
            var coluna = anexo.Elements().First(e => e.Name.LocalName == "Property" && (string)e.Attribute("Name") == "IdCategoriaDoAnexo");

            Assert.Equal("true", (string)coluna.Attribute("Nullable") ?? "true");
            Assert.Contains(ssdl.Descendants().Where(e => e.Name.LocalName == "Dependent"),
                d => (string)d.Attribute("Role") == "Anexo" && d.Elements().Any(p => (string)p.Attribute("Name") == "IdCategoriaDoAnexo"));
            Assert.Contains(ssdl.Descendants().Where(e => e.Name.LocalName == "EntitySet"),
                s => (string)s.Attribute("Name") == "CategoriaDoAnexo" && (string)s.Attribute("Schema") == "dbo" && (string)s.Attribute("Table") == "CategoriaDoAnexo");
        }

        [Fact]
        public void UnidadeDeMedidaDaCulturaDaCedulaEOpcional()
        {
            // Both configurations map this relationship; the unit side must not make it required (crops without a unit).
            var csdl = Edmx().Descendants().First(e => e.Name.LocalName == "ConceptualModels");
            var fim = csdl.Descendants().Where(e => e.Name.LocalName == "Association")
                .SelectMany(a => a.Elements().Where(e => e.Name.LocalName == "End"))
                .Single(e => ((string)e.Attribute("Type")).EndsWith(".TipoDeMedidaDaCedulaDoProdutorRural")
                    && e.Parent.Elements().Any(o => ((string)o.Attribute("Type") ?? "").EndsWith(".TipoDeCulturaDaCedulaDoProdutorRural")));

            Assert.Equal("0..1", (string)fim.Attribute("Multiplicity"));
        }

        /// <summary>The conceptual associations in which the entity is the dependent end through that foreign key.</summary>
        private static XElement[] Associacoes(XDocument edmx, string dependente, string chaveEstrangeira) =>
            edmx.Descendants().First(e => e.Name.LocalName == "ConceptualModels").Descendants().Where(e => e.Name.LocalName == "Association")
                .Where(a => a.Descendants().Any(d => d.Name.LocalName == "Dependent" && d.Elements().Any(p => (string)p.Attribute("Name") == chaveEstrangeira)
                    && a.Elements().Any(f => f.Name.LocalName == "End" && (string)f.Attribute("Role") == (string)d.Attribute("Role") && ((string)f.Attribute("Type")).EndsWith("." + dependente))))
                .ToArray();

        [Fact]
        public void CadaChaveEstrangeiraTemUmaSoRelacaoComAsNavegacoesInversas()
        {
            var edmx = Edmx();
            // The link's Usuario and UnidadeDeAtendimento are the inverses of the user's and the unit's UsuariosUnidadeDeAtendimento.
            Assert.Single(Associacoes(edmx, "UsuarioUnidadeDeAtendimento", "IdUsuario"));
            Assert.Single(Associacoes(edmx, "UsuarioUnidadeDeAtendimento", "IdUnidadeAtendimento"));
            // The join row's MotivoDeDevolucao is the inverse of the reason's MotivosDeDevolucaoDaAnaliseSureg.
            Assert.Single(Associacoes(edmx, "MotivoDeDevolucaoDaAnaliseSureg", "IdMotivoDeDevolucao"));
            // The term's key is its proposal's; it reaches its beneficiary through IdBeneficiario only.
            Assert.Single(Associacoes(edmx, "TermoDeQuitacao", "IdProposta"));
            Assert.Single(Associacoes(edmx, "TermoDeQuitacao", "IdBeneficiario"));
            // The debt's TipoDeInstrumentoDeCredito is the inverse of the type's DividasLiquidadas, and a debt always names a type.
            var relacao = Assert.Single(Associacoes(edmx, "DividaLiquidada", "IdTipoDeInstrumentoDeCredito"));
            Assert.Equal("1", (string)relacao.Elements().Single(e => e.Name.LocalName == "End" && ((string)e.Attribute("Type")).EndsWith(".TipoDeInstrumentoDeCredito")).Attribute("Multiplicity"));
        }

        [Fact]
        public void MigracaoTrazOModeloAlvoComprimido()
        {
            IMigrationMetadata migracao = new MigrationAdicaoDeCategoriaDoAnexo();
            Assert.Equal("202507041739524_MigrationAdicaoDeCategoriaDoAnexo", migracao.Id);

            XDocument alvo;
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(migracao.Target)), CompressionMode.Decompress))
                alvo = XDocument.Load(gzip);

            Assert.Contains("CategoriaDoAnexo", Nomes(alvo, "EntityType"));
            Assert.Contains("Anexo", Nomes(alvo, "EntityType"));
        }
    }
}

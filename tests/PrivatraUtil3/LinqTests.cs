/*
 * Checks two helpers against a LINQ to SQL mapped class. GetContextFromEntity returns the
 * DataContext tracking an entity, and null before Attach. MergeOnly copies from a source to a
 * target only the member paths named in an anonymous-type selector. Arquivo raises
 * PropertyChanging before each mapped setter stores its value, so a context can track changes.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using PrivatraUtil3.Linq;
using PrivatraUtil3.Reflection;
using Xunit;

namespace Tests.PrivatraUtil3
{
    public class LinqTests
    {
        /// <summary>
        /// The Table and Column attributes are what let GetTable and Attach accept this class.
        /// </summary>
        [Table(Name = "dbo.Arquivo")]
        public class Arquivo : INotifyPropertyChanging
        {
            private int _id;
            private string _nome;
            public event PropertyChangingEventHandler PropertyChanging;

            [Column(Storage = "_id", IsPrimaryKey = true, IsDbGenerated = true)]
            public int Id { get => _id; set { PropertyChanging?.Invoke(this, new PropertyChangingEventArgs("Id")); _id = value; } }

            [Column(Storage = "_nome")]
            public string Nome { get => _nome; set { PropertyChanging?.Invoke(this, new PropertyChangingEventArgs("Nome")); _nome = value; } }

            /// <summary>
            /// Not a mapped column: it is used only as a nested path for MergeOnly.
            /// </summary>
            public Arquivo Versao { get; set; }
        }

        // CanBeExcluded (the delete checks of the registers) queries through the context that tracks the entity.
        [Fact]
        public void GetContextFromEntity_acha_o_contexto_que_rastreia_a_entidade()
        {
            using (var db = new DataContext("Data Source=localhost;Initial Catalog=nenhum"))
            {
                var arquivo = new Arquivo { Id = 5 };
                // Before Attach no context tracks the object.
                Assert.Null(arquivo.GetContextFromEntity());
                db.GetTable<Arquivo>().Attach(arquivo);
                Assert.Same(db, arquivo.GetContextFromEntity());
            }
        }

        // The re-upload of a pending attachment replaces only the file's name and content.
        [Fact]
        public void MergeOnly_copia_so_os_caminhos_pedidos()
        {
            var destino = new Arquivo { Id = 1, Nome = "antigo.pdf", Versao = new Arquivo { Id = 10, Nome = "v1" } };
            var origem = new Arquivo { Id = 2, Nome = "novo.pdf", Versao = new Arquivo { Id = 20, Nome = "v2" } };
            var versaoDoDestino = destino.Versao;

            // Only Nome and the nested Versao.Nome are copied. Id stays 1, and Versao remains the
            // same instance with Id 10; only its Nome becomes 'v2'.
            ObjectReflection.MergeOnly(destino, origem, a => new { a.Nome, NomeDaVersao = a.Versao.Nome });

            Assert.Equal(1, destino.Id);
            Assert.Equal("novo.pdf", destino.Nome);
            Assert.Same(versaoDoDestino, destino.Versao);
            Assert.Equal(10, destino.Versao.Id);
            Assert.Equal("v2", destino.Versao.Nome);
        }
    }
}

using System.Configuration;

namespace PrivatraUtil3.Linq
{
    /// <summary>
    /// Base of a database holder: ConnectionString keeps the name of the connection string setting,
    /// which the application sets once at start (net48 allows no static members on interfaces, so this
    /// is an abstract class).
    /// </summary>
    public abstract class IBancoDados
    {
        public static string ConnectionString { get; set; }

        /// <summary>
        /// The connection string of the named setting in the configuration; a text that names no
        /// setting is taken as the connection string itself.
        /// </summary>
        public static string GetConnectionString(string nome)
        {
            return ConfigurationManager.ConnectionStrings[nome]?.ConnectionString ?? nome;
        }
    }
}

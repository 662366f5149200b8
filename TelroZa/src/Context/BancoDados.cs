/*
 * Holds one lazily created ParceiroRuralDataContext, built from a connection string looked up
 * through IBancoDados using the settings key that the static constructor stores.
 */
using PrivatraUtil3.Linq;
using System.Data.Common;

namespace TelroZa.Context
{
    public sealed class BancoDados : IBancoDados
    {
        private ParceiroRuralDataContext _db;

        /// <summary>
        /// The first read creates the context and caches it, and later reads return that same
        /// instance until LimparInstancia clears it.
        /// </summary>
        public ParceiroRuralDataContext Db => _db ?? (_db = GetDataContext());

        /// <summary>
        /// Reports whether a context exists without creating one.
        /// </summary>
        public bool DbInstanciado => _db != null;

        static BancoDados()
        {
            IBancoDados.ConnectionString = "TelroZa.Properties.Settings.DraleVelConnectionString";
        }

        public BancoDados()
        {
        }

        /// <summary>
        /// If null is passed, Db creates a context on its first read.
        /// </summary>
        public BancoDados(ParceiroRuralDataContext db)
        {
            _db = db;
        }

        public void LimparInstancia()
        {
            _db = null;
        }

        public static ParceiroRuralDataContext GetDataContext()
        {
            return new ParceiroRuralDataContext(IBancoDados.GetConnectionString(IBancoDados.ConnectionString));
        }
    }
}

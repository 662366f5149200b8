/*
 * Saves a Vendedor with its user record. Iniciar and Validar run first. The user and vendedor are
 * then upserted with AddOrUpdate, followed by phones and the log, all inside one TransactionScope
 * whose Complete is reached only if no step throws.
 */
using System.Data.Entity.Migrations;
using System.Transactions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Logs;

namespace ParceiroRural.Domain.Contas
{
    internal sealed class SalvadorDeVendedor : SalvadorDeUsuarioBase, ISalvadorDeVendedor
    {
        Vendedor _vendedor;

        public SalvadorDeVendedor(IParceiroRuralContext context, IGeradorDeLog geradorDeLog) : base(context, geradorDeLog)
        {
        }

        public void Salvar(Vendedor vendedor)
        {
            _vendedor = vendedor;
            Iniciar(_vendedor.Usuario);
            Validar();

            using (TransactionScope t = new TransactionScope())
            {
                SalvarVendedor();
                SalvarTelefones();
                GerarLog();
                t.Complete();
            }
        }

        /// <summary>
        /// One SaveChanges writes both upserts before the phones are saved.
        /// </summary>
        void SalvarVendedor()
        {
            Context.Usuarios.AddOrUpdate(_vendedor.Usuario);
            Context.Vendedores.AddOrUpdate(_vendedor);
            Context.SaveChanges();
        }
    }
}

/*
 * Saves a Lojista with its user record. Iniciar and Validar run outside the transaction. The user
 * and lojista rows are then upserted with AddOrUpdate and saved, followed by phones and the log,
 * inside one TransactionScope that commits only when Complete is reached.
 */
using System.Data.Entity.Migrations;
using System.Transactions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Logs;
using ParceiroRural.Domain.Lojistas;

namespace ParceiroRural.Domain.Contas
{
    internal sealed class SalvadorDeLojista : SalvadorDeUsuarioBase, ISalvadorDeLojista
    {
        Lojista _lojista;

        public SalvadorDeLojista(IParceiroRuralContext context, IGeradorDeLog geradorDeLog) : base(context, geradorDeLog)
        {
        }

        public void Salvar(Lojista lojista)
        {
            _lojista = lojista;
            
            Iniciar(_lojista.Usuario);
            Validar();

            using (TransactionScope t = new TransactionScope())
            {
                SalvarLojista();
                SalvarTelefones();
                GerarLog();
                t.Complete();
            }
        }

        /// <summary>
        /// A single SaveChanges writes both upserts before SalvarTelefones runs.
        /// </summary>
        void SalvarLojista()
        {
            Context.Usuarios.AddOrUpdate(_lojista.Usuario);
            Context.Lojistas.AddOrUpdate(_lojista);
            Context.SaveChanges();
        }
    }
}

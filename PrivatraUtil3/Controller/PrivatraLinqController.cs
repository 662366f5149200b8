/*
 * Gives a controller typed CRUD actions for entity T over a lazily created data context. Every
 * action reaches rows through Db and Tabela, and Selecionar fetches a row by integer key. The ajax
 * actions wrap their work in Executar, which turns any exception into its message.
 */
using System;
using System.Data.Linq;
using System.Web.Mvc;
using PrivatraUtil3.Linq;

namespace PrivatraUtil3.Controller
{
    /// <summary>
    /// Register screens of one LINQ to SQL entity: list, form, search partials and the ajax actions
    /// _Add, _Delete and _SetBool, which answer JSON whose data is null on success or the error text.
    /// </summary>
    public abstract class PrivatraLinqController<TContexto, T> : PrivatraUtilController
        where TContexto : DataContext
        where T : class
    {
        private TContexto _db;

        /// <summary>
        /// Created with the context's parameterless constructor on first use and kept for the
        /// controller's lifetime; Dispose releases it only if it was created.
        /// </summary>
        protected TContexto Db => _db ?? (_db = (TContexto)Activator.CreateInstance(typeof(TContexto)));

        protected Table<T> Tabela => Db.GetTable<T>();

        /// <summary>
        /// The id is passed as a single-element key array.
        /// </summary>
        protected T Selecionar(int id) => (T)Generic.Buscar(Db, typeof(T), new object[] { id });

        public virtual ActionResult Index()
        {
            return View();
        }

        [HttpGet]
        public virtual ActionResult Create(int id = 0)
        {
            // Id 0 shows a blank form built from a new T; any other id loads that entity for
            // editing.
            return View(id == 0 ? Activator.CreateInstance<T>() : Selecionar(id));
        }

        [HttpPost]
        public virtual ActionResult Create(T t)
        {
            try
            {
                t.Save(Db);
                MensagemInformacao("Registro salvo com sucesso.");
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                // On failure the message goes to TempData and the posted entity is redisplayed, so
                // the user's input is kept.
                MensagemErro(e.Message);
                return View(t);
            }
        }

        public virtual ActionResult _SearchSingle()
        {
            return PartialView(new PagedList<T>(Tabela, true));
        }

        public virtual ActionResult _SearchMultiple()
        {
            return PartialView(new PagedList<T>(Tabela, true));
        }

        [HttpPost]
        public virtual ActionResult _Add(T t)
        {
            return Executar(() => t.Save(Db));
        }

        [HttpPost]
        public virtual ActionResult _Delete(int id)
        {
            return Executar(() =>
            {
                Tabela.DeleteOnSubmit(Selecionar(id));
                Db.SubmitChanges();
            });
        }

        /// <summary>
        /// Flips the bool property named in the request's "campo" (default "Ativo") of the entity.
        /// </summary>
        [HttpPost]
        public virtual ActionResult _SetBool(int id)
        {
            return Executar(() =>
            {
                var entidade = Selecionar(id);
                // The property lookup is case-sensitive. An unknown name gives null, and a
                // property that is not bool fails the cast. Either exception comes back through
                // Executar as its message.
                var propriedade = typeof(T).GetProperty(Request["campo"] ?? "Ativo");
                propriedade.SetValue(entidade, !(bool)propriedade.GetValue(entidade, null), null);
                Db.SubmitChanges();
            });
        }

        private JsonResult Executar(Action acao)
        {
            try
            {
                acao();
                // Json(null) signals success, and an exception's message signals failure.
                return Json(null);
            }
            catch (Exception e)
            {
                return Json(e.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _db?.Dispose();
            base.Dispose(disposing);
        }
    }
}

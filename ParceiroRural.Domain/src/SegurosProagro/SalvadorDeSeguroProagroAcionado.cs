/*
 * Saves a claim's acionado record and, when text is given, its editable opinion, both in one
 * synchronous transaction. Iniciar maps the view model. SalvarSeguroProagroAcionado then loads the
 * claim into a field that SalvarParecer reads, so these two must run in this order.
 */
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.ViewModels;

namespace ParceiroRural.Domain.SegurosProagro
{
    internal class SalvadorDeSeguroProagroAcionado : ISalvadorDeSeguroProagroAcionado
    {
        private readonly IParceiroRuralContext _context;
        private int _idUsuario;
        private SeguroProagroAcionadoViewModel _viewModel;
        private SeguroProagro _seguroProagro;
        private SeguroProagroAcionado _seguroProagroAcionado;


        public SalvadorDeSeguroProagroAcionado(IParceiroRuralContext context)
        {
            _context = context;
        }


        public void Salvar(SeguroProagroAcionadoViewModel viewModel, int idUsuario)
        {
            Iniciar(viewModel, idUsuario);

            // No async flow is needed here because every step is synchronous.
            using (var scope = new TransactionScope())
            {
                SalvarSeguroProagroAcionado();
                SalvarParecer();
                scope.Complete();
            }
        }

        private void Iniciar(SeguroProagroAcionadoViewModel viewModel, int idUsuario)
        {
            _viewModel = viewModel;
            _idUsuario = idUsuario;
            _seguroProagroAcionado = _viewModel.ToModel();
        }


        private void SalvarSeguroProagroAcionado()
        {
            // First throws when no claim matches. The loaded claim is kept for SalvarParecer,
            // which reads its status and opinions.
            _seguroProagro = _context.SegurosProagro.First(q => q.IdProposta == _viewModel.IdSeguroProagro);

            
            var seguro = _seguroProagro.SeguroProagroAcionado;
            // A first save stamps the current time and the user. Later saves copy only
            // IdEmpresaDePericia onto the stored record, leaving the original date and colaborador
            // unchanged.
            if (seguro == null)
            {
                _seguroProagroAcionado.Data = System.DateTime.Now;
                _seguroProagroAcionado.IdColaborador = _idUsuario;
                seguro = _seguroProagroAcionado;
            }
            else
            {
                seguro.IdEmpresaDePericia = _seguroProagroAcionado.IdEmpresaDePericia;
            }

            _context.SegurosProagroAcionado.AddOrUpdate(seguro);
            _context.SaveChanges();
        }


        private void SalvarParecer()
        {
            // A null, empty or whitespace-only opinion leaves the opinions untouched.
            if (string.IsNullOrWhiteSpace(_viewModel.Parecer))
                return;

            // Takes the last editable opinion in collection order. Id 0 means none was found and a
            // fresh one was created. For example, if the last editable opinion has Id 7, only its
            // text is replaced. With none, a new editable one is created carrying the claim's
            // current status.
            var pareceresEditaveis = _seguroProagro.Pareceres.LastOrDefault(q => q.Editavel) ?? new ParecerDoSeguroProagro();
            var novoParecer = pareceresEditaveis.Id == 0;

            if (novoParecer)
            {
                pareceresEditaveis.IdSeguroProagro = _seguroProagro.IdProposta;
                pareceresEditaveis.IdUsuario = _idUsuario;
                pareceresEditaveis.Data = System.DateTime.Now;
                pareceresEditaveis.Status = _seguroProagro.Status;
                pareceresEditaveis.Editavel = true;
            }

            pareceresEditaveis.Texto = _viewModel.Parecer;

            _context.PareceresDoSeguroProagro.AddOrUpdate(pareceresEditaveis);
            _context.SaveChanges();
        }
    }
}

using System.Linq;
using IronBug.Mappers;
using IronBug.Mappers.Configuration;
using DraleVel.Mapping;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.ViewModels;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// A profile written as the application's (Map&lt;A&gt;().To&lt;B&gt;().Member(...).Ignore(), and a (source, destination) method run after the map).
    /// </summary>
    public sealed class PerfilDeTeste : ExtendedProfile
    {
        public PerfilDeTeste()
        {
            Map<Cidade>().To<Cidade>().Member(dest => dest.Id).Ignore();
        }

        private void CidadeViewModelParaCidade(CidadeViewModel viewModel, Cidade cidade)
        {
            cidade.Uf = viewModel.Uf?.ToUpper();
        }
    }

    [Collection("AutoMapperService")]
    public class MapeamentoTests
    {
        public MapeamentoTests()
        {
            AutoMapperService.Initialize(c => c.AddProfile<PerfilDeTeste>());
        }

        [Fact]
        public void MembroIgnoradoMantemOValorDoDestino()
        {
            // As AnaliseSuregBLL: x.Map().To(existente) copies the values but not the ignored keys.
            var banco = new Cidade { Id = 7, Nome = "Antigo", Uf = "PR" };

            new Cidade { Id = 99, Nome = "Novo", Uf = "SC" }.Map().To(banco);

            Assert.Equal(7, banco.Id);
            Assert.Equal("Novo", banco.Nome);
            Assert.Equal("SC", banco.Uf);
        }

        [Fact]
        public void ParSemPerfilEMapeadoPorNomeERodaOMetodoDoPerfil()
        {
            var cidade = AutoMapperHelper.Map(new CidadeViewModel { Id = 3, Nome = "Bagé", Uf = "rs" }).To<Cidade>();

            Assert.Equal(3, cidade.Id);
            Assert.Equal("Bagé", cidade.Nome);
            Assert.Equal("RS", cidade.Uf);
        }

        [Fact]
        public void ProjecaoDeConsultaCriaOMapaDoPar()
        {
            // As BaseApiController.Page<T>: ProjectTo over the service's configuration.
            var consulta = new[] { new Cidade { Id = 1, Nome = "Erechim", Uf = "RS" } }.AsQueryable();

            var lista = AutoMapper.QueryableExtensions.Extensions.ProjectTo<CidadeViewModel>(consulta, AutoMapperService.Instance.Mapper.ConfigurationProvider).ToList();

            Assert.Equal("Erechim", lista.Single().Nome);
        }

        [Fact]
        public void ProjecaoPeloMapaDoPerfilCriaOsMapasDosMembrosEEntidadeViraSuaChave()
        {
            // As AnexosController.Listar: Anexo -> AnexoViewModel is the profile's; its member maps are created on use; the int[] is left
            // out of the query projection (LINQ to Entities builds no arrays) and Map fills it with the keys.
            AutoMapperService.Initialize(c => { c.AddProfile<NewDomainToViewModelMappingProfile>(); c.AddProfile<NewViewModelToDomainMappingProfile>(); });
            var anexo = new Anexo { Id = 5, NomeArquivo = "a.pdf", AnaliseTecnicaMatricula = new AnaliseTecnicaMatricula { Id = 8 }, HistoricoDeAnexos = { new Anexo { Id = 3 }, new Anexo { Id = 4 } } };

            var lista = AutoMapper.QueryableExtensions.Extensions.ProjectTo<AnexoViewModel>(new[] { anexo }.AsQueryable(), AutoMapperService.Instance.Mapper.ConfigurationProvider).ToList();
            var viewModel = anexo.Map().To<AnexoViewModel>();

            Assert.Equal(8, lista.Single().AnaliseTecnicaMatricula.Id);
            Assert.Null(lista.Single().HistoricoDeAnexos);
            Assert.Equal(new[] { 3, 4 }, viewModel.HistoricoDeAnexos);
            Assert.Equal(new[] { 3, 4 }, viewModel.Map().To<Anexo>().HistoricoDeAnexos.Select(a => a.Id));
        }
    }
}

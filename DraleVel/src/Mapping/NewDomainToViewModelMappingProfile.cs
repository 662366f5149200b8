/*
 * Configures mappings from domain entities to view models. The constructor registers three maps
 * explicitly: RenovacaoSimplificada, PrePropostaDoLojista and Associado, which flatten names and
 * documents from related entities into flat fields. It also keeps Anexo's Justificativa out of the
 * automatic Anexo mapping. Each private method fills fields on an already created view model from
 * navigation properties or computed values. Most of them use null-conditional access, so a missing
 * relation leaves the field null instead of throwing.
 */
using System.Linq;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Arquivos;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.Solicitacoes;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.EmpresasDeRevenda;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.FontesDeRecurso;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.AnalisesSureg;
using IronBug.Mappers.Configuration;

namespace DraleVel.Mapping
{
    public sealed class NewDomainToViewModelMappingProfile : ExtendedProfile
    {
        public NewDomainToViewModelMappingProfile()
        {
            // Anexo.Justificativa has no column (a query can't read it); the method below sets it.
            Map<Anexo>().To<AnexoViewModel>().Member(dest => dest.Justificativa).Ignore();
            // Every flattened field reads through Associado or TipoDeCultura;
            // TemPropostaRelacionada is true exactly when IdProposta has a value.
            CreateMap<RenovacaoSimplificada, RenovacaoSimplificadaViewModel>()
                .ForMember(dest => dest.NomeDoAssociado, o => o.MapFrom(src => src.Associado.Nome))
                .ForMember(dest => dest.DocumentoDoAssociado, o => o.MapFrom(src => src.Associado.Documento))
                .ForMember(dest => dest.ContaCorrenteDoAssociado, o => o.MapFrom(src => src.Associado.ContaCorrente))
                .ForMember(dest => dest.NomeDaUnidadeDeAtendimento, o => o.MapFrom(src => src.Associado.UnidadeDeAtendimento.Nome))
                .ForMember(dest => dest.NomeDoTipoDeCultura, o => o.MapFrom(src => src.TipoDeCultura.Descricao))
                .ForMember(dest => dest.TemPropostaRelacionada, o => o.MapFrom(src => src.IdProposta != null));
            CreateMap<PrePropostaDoLojista, PrePropostaDoLojistaListViewModel>()
                .ForMember(dest => dest.NomeDaAgencia, o => o.MapFrom(src => src.UnidadeDeAtendimento.Nome));
            CreateMap<Associado, AssociadoViewModel>()
                .ForMember(dest => dest.NomeDaUnidadeDeAtendimento, o => o.MapFrom(src => src.UnidadeDeAtendimento.Nome));
        }

        private void AnexoToAnexoViewModelMapping(Anexo anexo, AnexoViewModel viewModel)
        {
            // Takes the first SUREG analysis in the collection's order; with none, the four fields
            // keep whatever the mapping already gave them.
            var ultimaAnaliseSuregAnexo = anexo.AnalisesSuregAnexo.FirstOrDefault();
            if (ultimaAnaliseSuregAnexo != null)
            {
                viewModel.IdAnaliseQueSuregEfetuou = ultimaAnaliseSuregAnexo.Id;
                viewModel.Status = ultimaAnaliseSuregAnexo.Status;
                viewModel.Motivo = ultimaAnaliseSuregAnexo.Motivo;
                viewModel.Justificativa = ultimaAnaliseSuregAnexo.Justificativa;
            }
        }


        private void UsuarioMapping(Usuario domain, UsuarioListViewModel viewModel)
        {
            // Joins the numbers with a comma and a space: phones 1111 and 2222 give "1111, 2222",
            // and no phones give an empty string.
            viewModel.Telefones = string.Join(", ", domain.Telefones.Select(q => q.Numero));
        }

        private void TecnicoAgronomoToTecnicoAgronomoListViewModel(TecnicoAgronomo domain, TecnicoAgronomoListViewModel viewModel)
        {
            viewModel.NomeDaEmpresaDePericia = domain.EmpresaDePericia?.Nome;
        }

        private void AvalistaToAvalistaViewModel(Avalista domain, AvalistaViewModel viewModel)
        {
            viewModel.Telefone = domain.Associado?.Telefone;
        }

        private void RateioToRateioViewModel(Rateio domain, RateioViewModel viewModel)
        {
            viewModel.DescricaoDaFonteDeRecurso = domain.FonteDeRecurso?.Descricao;
            // Saldo is computed by the Rateio itself, not copied from a stored field.
            viewModel.Saldo = domain.Saldo();
        }

        private void DebitoDeRateioToDebitoDeRateioViewModel(DebitoDeRateio domain, DebitoDeRateioViewModel viewModel)
        {
            // Two null-conditional steps, so a debit without a Rateio, or a Rateio without a
            // funding source, yields null.
            viewModel.FonteDeRecurso = domain.Rateio?.FonteDeRecurso?.Descricao;
        }

        private void DocumentoDaFormalizacaoAnexoToViewModel(DocumentoDaFormalizacaoAnexo domain, DocumentoDaFormalizacaoAnexoViewModel viewModel)
        {
            viewModel.NomeDoArquivo = domain.Anexo?.NomeArquivo;
            viewModel.NomeDoAnexoNecessario = domain.Anexo?.AnexoNecessario?.Descricao;
            viewModel.NomeDoAnalista = domain.UsuarioQueAnalisou?.Nome;
        }

        private void DeclaracaoDeResponsabilidadeAmbientalToViewModel(DeclaracaoDeResponsabilidadeAmbiental domain, DeclaracaoDeResponsabilidadeAmbientalViewModel viewModel)
        {
            viewModel.Nome = domain.Cidade?.Nome;
            viewModel.Uf = domain.Cidade?.Uf;
            // PossuiArquivo only reports that a path is stored; it does not check that a file
            // exists there.
            viewModel.PossuiArquivo = domain.CaminhoDoArquivo != null;
        }

        private void ParecerDoAnexoDoDossieToViewModel(ParecerDoAnexoDoDossie domain, ParecerDoAnexoDoDossieViewModel viewModel)
        {
            // Null when either the colaborador or its user is missing.
            viewModel.NomeDoColaborador = domain.Colaborador?.Usuario?.Nome;
        }

        private void AnaliseSuregAnexoToViewModel(AnaliseSuregAnexo domain, AnaliseSuregAnexoViewModel viewModel)
        {
            viewModel.DescricaoDoAnexoNecessario = domain.Anexo?.AnexoNecessario?.Descricao;
        }
    }
}

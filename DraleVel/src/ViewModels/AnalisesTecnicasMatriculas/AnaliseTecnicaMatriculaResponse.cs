using System;
using System.Linq;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.AnalisesTecnica.Enums;

namespace ParceiroRural.Domain.ViewModels.AnalisesTecnicasMatriculas
{
    /// <summary>
    /// Land record of a technical analysis with its city, registry office and the mortgages on it.
    /// </summary>
    public sealed class AnaliseTecnicaMatriculaResponse
    {
        public int Id { get; set; }
        public int IdAnaliseTecnica { get; set; }
        public int IdMatricula { get; set; }
        public decimal AreaFinanciada { get; set; }
        public string DescricaoDoImovelBeneficiado { get; set; }
        public TipoDeMatricula Tipo { get; set; }
        public MatriculaViewModel Matricula { get; set; }
        public HipotecaResponse[] Hipotecas { get; set; } = Array.Empty<HipotecaResponse>();

        public sealed class HipotecaResponse
        {
            public int Id { get; set; }
            public int IdProposta { get; set; }
            public decimal AvaliacaoDoImovel { get; set; }
            public decimal Cobertura { get; set; }
            public GrauResponse[] Graus { get; set; } = Array.Empty<GrauResponse>();
        }

        public sealed class GrauResponse
        {
            public int Id { get; set; }
            public int Grau { get; set; }
            public string Titulo { get; set; }
            public decimal Valor { get; set; }
            public DateTime? Vencimento { get; set; }
            public bool Liquidado { get; set; }
        }
    }

    public static class AnaliseTecnicaMatriculaResponseExtensions
    {
        /// <summary>
        /// Needs Matricula (with Cidade, Oficio.Cidade and Hipotecas.Graus) loaded.
        /// </summary>
        public static AnaliseTecnicaMatriculaResponse ToResponse(this AnaliseTecnicaMatricula analise)
        {
            var matricula = analise.Matricula;
            return new AnaliseTecnicaMatriculaResponse
            {
                Id = analise.Id,
                IdAnaliseTecnica = analise.IdAnaliseTecnica,
                IdMatricula = analise.IdMatricula,
                AreaFinanciada = analise.AreaFinanciada,
                DescricaoDoImovelBeneficiado = analise.DescricaoDoImovelBeneficiado,
                Tipo = analise.Tipo,
                Matricula = new MatriculaViewModel
                {
                    Id = matricula.Id,
                    Numero = matricula.Numero,
                    IdOficio = matricula.IdOficio,
                    IdCidade = matricula.IdCidade,
                    AreaTotal = matricula.AreaTotal,
                    Cidade = Cidade(matricula.Cidade),
                    Oficio = matricula.Oficio == null ? null : new OficioViewModel
                    {
                        Id = matricula.Oficio.Id,
                        Descricao = matricula.Oficio.Descricao,
                        Comarca = matricula.Oficio.Comarca,
                        Cidade = Cidade(matricula.Oficio.Cidade)
                    }
                },
                Hipotecas = matricula.Hipotecas.Select(h => new AnaliseTecnicaMatriculaResponse.HipotecaResponse
                {
                    Id = h.Id,
                    IdProposta = h.IdProposta,
                    AvaliacaoDoImovel = h.AvaliacaoDoImovel,
                    Cobertura = h.Cobertura,
                    Graus = h.Graus.OrderBy(g => g.Grau).Select(g => new AnaliseTecnicaMatriculaResponse.GrauResponse
                    {
                        Id = g.Id,
                        Grau = g.Grau,
                        Titulo = g.Titulo,
                        Valor = g.Valor,
                        Vencimento = g.Vencimento,
                        Liquidado = g.Liquidado
                    }).ToArray()
                }).ToArray()
            };
        }

        private static CidadeViewModel Cidade(Gerais.Cidade cidade)
        {
            return cidade == null ? null : new CidadeViewModel { Id = cidade.Id, Nome = cidade.Nome, Uf = cidade.Uf };
        }
    }
}

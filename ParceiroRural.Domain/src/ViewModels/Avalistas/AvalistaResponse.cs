/*
 * Flattens an Avalista into a response with settable properties through the static Converter.
 * Converter copies nearly every value straight from the Avalista's own members. Telefone is the
 * exception: it comes from the linked Associado, so it is null whenever that Associado is null.
 */
using ParceiroRural.Domain.Propostas;
using System;

namespace ParceiroRural.Domain.ViewModels.Avalistas;

public sealed record AvalistaResponse
{
    public int Id { get; set; }
    public int IdProposta { get; set; }
    public int? IdAssociado { get; set; }
    public string Nome { get; set; }
    public string Documento { get; set; }
    public string ContaCorrente { get; set; }
    public bool TemOcorrenciaSerasa { get; set; }
    public string JustificativaSerasa { get; set; }
    public decimal? Patrimonio { get; set; } 

    public decimal? BacenTotal { get; set; }
    public string Telefone { get; set; }
    public bool BacenPreenchidoAutomaticamente { get; set; }
    public DateTime? DataDeAtualizacaoDoCadastro { get; set; }

    /// <summary>
    /// A null avalista throws NullReferenceException on the first member read; no value is
    /// validated or transformed.
    /// </summary>
    public static AvalistaResponse Converter(Avalista avalista)
    {
        return new AvalistaResponse
        {
            Id = avalista.Id,
            IdProposta = avalista.IdProposta,
            IdAssociado = avalista.IdAssociado,
            Nome = avalista.Nome,
            Documento = avalista.Documento,
            ContaCorrente = avalista.ContaCorrente,
            Patrimonio = avalista.Patrimonio,
            BacenTotal = avalista.BacenTotal,
            Telefone = avalista.Associado?.Telefone,
            JustificativaSerasa = avalista.JustificativaSerasa,
            TemOcorrenciaSerasa = avalista.TemOcorrenciaSerasa,
            BacenPreenchidoAutomaticamente = avalista.BacenPreenchidoAutomaticamente,
            DataDeAtualizacaoDoCadastro = avalista.DataDeAtualizacaoDoCadastro
        };
    }
}

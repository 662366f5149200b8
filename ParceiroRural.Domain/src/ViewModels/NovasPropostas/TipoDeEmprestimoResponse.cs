/*
 * Maps a TipoDeEmprestimo entity to a response record, copying its id, its description and its
 * three enum classifications through the static Converter.
 */
using ParceiroRural.Domain.TiposDeEmprestimos;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;

namespace ParceiroRural.Domain.ViewModels.NovasPropostas;

public sealed record TipoDeEmprestimoResponse
{
    public int Id { get; set; }
    public string Descricao { get; set; }
    public TipoDeOperacao TipoDeOperacao { get; set; }
    public Enquadramento Enquadramento { get; set; }
    public FinalidadeDoTipoDeEmprestimo FinalidadeDoTipoDeEmprestimo { get; set; }

    public static TipoDeEmprestimoResponse Converter(TipoDeEmprestimo tipoDeEmprestimo)
    {
        var response = new TipoDeEmprestimoResponse
        {
            Id = tipoDeEmprestimo.Id,
            Descricao = tipoDeEmprestimo.Descricao,
            TipoDeOperacao = tipoDeEmprestimo.TipoDeOperacao,
            Enquadramento = tipoDeEmprestimo.Enquadramento!.Value,
            FinalidadeDoTipoDeEmprestimo = tipoDeEmprestimo.FinalidadeDoTipoDeEmprestimo!.Value
        };

        return response;
    }

}

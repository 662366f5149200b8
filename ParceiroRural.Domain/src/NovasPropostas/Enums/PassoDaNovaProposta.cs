/*
 * Numbers the steps of a new proposal from 1 to 11, in step order.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.NovasPropostas.Enums;

public enum PassoDaNovaProposta
{
	/// <summary>
	/// Proposta, Garantia, Seguro, Limite and Parecer have no Display attribute, so a lookup of
	/// that attribute finds none for them.
	/// </summary>
	Proposta = 1,

	[Display(Name = "Documentos adicionais")]
	DocumentosAdicionais = 2,
	[Display(Name = "Matrículas beneficiadas")]
	MatriculaBeneficiada = 3,
	Garantia = 4,

	[Display(Name = "Projeto ou orçamento")]
	ProjetoOuOrcamento = 5,
	Seguro = 6,
	Limite = 7,

	[Display(Name = "Condição da operação")]
	CondicaoDaOperacao = 8,

	[Display(Name = "Capacidade de pagamento")]
	CapacidadeDePagamento = 9,

	[Display(Name = "Informações e anexos adicionais")]
	InformacoesEAnexosAdicionais = 10,
	Parecer = 11
}

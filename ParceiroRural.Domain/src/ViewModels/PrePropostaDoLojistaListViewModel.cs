/*
 * Listing row for a store pre-proposal. It holds the service-unit and store-user ids, optional
 * proposal, associate and cancelling-user ids, a status, creation and cancellation dates, and
 * display names for the client, seller and agency.
 */
using ParceiroRural.Domain.Lojistas.Enums;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class PrePropostaDoLojistaListViewModel
    {
        public int Id { get; set; }

        public int? IdProposta { get; set; }

        public int IdUnidadeDeAtendimento { get; set; }

        public int IdLojista { get; set; }

        public int? IdAssociado { get; set; }

        public int? IdUsuarioQueCancelou { get; set; }

        public StatusDaPrePropostaDoLojista Status { get; set; }

        public DateTime Data { get; set; }

        public DateTime? DataDeCancelamento { get; set; }

        public string Nome { get; set; }

        public string Documento { get; set; }

        public string ContaCorrente { get; set; }

        public string NomeDoCliente { get; set; }

        public string NomeDoVendedor { get; set; }

        public string NomeDaAgencia { get; set; }
    }
}

/*
 * Plain data holders with no logic: TermoDeQuitacaoViewModel carries foreign-key ids alongside
 * nested BeneficiarioViewModel and DividaLiquidadaViewModel objects and a collection of
 * RegistroViewModel entries. Nothing here ties the ids to the nested objects, so whoever fills
 * them must keep them consistent.
 */
using ParceiroRural.Domain.TermosDeQuitacao.Enums;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels.TermosDeQuitacao
{
    public sealed class TermoDeQuitacaoViewModel
    {
        public int IdProposta { get; set; }

        public int IdBeneficiario { get; set; }

        public int IdDividaLiquidada { get; set; }

        public int IdColaborador { get; set; }

        public DateTime Data { get; set; }

        /// <summary>
        /// Nullable, unlike Data, so it stays null until a caller assigns a value.
        /// </summary>
        public DateTime? DataDeImpressao { get; set; }

        public string Particularidade { get; set; }

        public TipoDeTermoDeQuitacao Tipo { get; set; }

        public BeneficiarioViewModel Beneficiario { get; set; }

        public DividaLiquidadaViewModel DividaLiquidada { get; set; }

        /// <summary>
        /// Not initialized here, so it is null unless the caller assigns a collection; check before
        /// enumerating.
        /// </summary>
        public ICollection<RegistroViewModel> Registros { get; set; }
    }

    public class BeneficiarioViewModel
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public TipoDeDocumentoDoTermoDeQuitacao TipoDocumento { get; set; }

        public string Documento { get; set; }

        public string Endereco { get; set; }

        public string Cidade { get; set; }

        public string Cep { get; set; }

        public string Bairro { get; set; }
    }

    public class DividaLiquidadaViewModel
    {
        public int Id { get; set; }

        public int IdTipoDeInstrumentoDeCredito { get; set; }

        public string NumeroDoTitulo { get; set; }

        public DateTime DataDaCelebracao { get; set; }

        public DateTime DataDeVencimento { get; set; }

        /// <summary>
        /// Declared as decimal, so amounts keep exact base-ten precision with no floating-point
        /// rounding.
        /// </summary>
        public decimal ValorOriginal { get; set; }
    }

    public class RegistroViewModel
    {
        public int Id { get; set; }

        /// <summary>
        /// The parent class declares no Id of its own, so this value is matched against data held
        /// elsewhere.
        /// </summary>
        public int IdTermoDeQuitacao { get; set; }

        public string Numero { get; set; }

        public string Matricula { get; set; }

        public string Livro { get; set; }

        public string Nome { get; set; }
    }
}

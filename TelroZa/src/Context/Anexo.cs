using System;

namespace TelroZa.Context
{
	public partial class Anexo : DraleVel.Models.IAnexo
	{
		/// <summary>
		/// The file name, followed by the emission and expiry dates where they are filled.
		/// </summary>
		public string DescricaoCompleta
		{
			get
			{
				string descricao = this.NomeArquivo;
				if (this.DataEmissao.HasValue)
					descricao += " - Emissão: " + this.DataEmissao.Value.ToString("dd/MM/yyyy");
				if (this.DataVencimento.HasValue)
					descricao += " - Vencimento: " + this.DataVencimento.Value.ToString("dd/MM/yyyy");
				return descricao;
			}
		}

		/// <summary>
		/// True when the file was stored with the PDF content type.
		/// </summary>
		public bool EPdf()
		{
			return string.Equals(this.ContentType, "application/pdf", StringComparison.OrdinalIgnoreCase);
		}

		DraleVel.Models.IAnexoNecessario DraleVel.Models.IAnexo.AnexoNecessario
		{
			get { return this.AnexoNecessario; }
		}

		ParceiroRural.Domain.GerenciamentoDeArquivo.IArquivoDeReferencia DraleVel.Models.IAnexo.Arquivo
		{
			get { return this.Arquivo; }
		}
	}
}

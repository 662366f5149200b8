namespace TelroZa.Context
{
	/// <summary>
	/// Members that are not columns of dbo.Menu: the order and query string of a menu entry, and
	/// what the action buttons built in code (not read from the table) carry for their rendering.
	/// </summary>
	public partial class Menu
	{
		public int Ordem { get; set; }

		public string QueryString { get; set; }

		public string Title { get; set; }

		public string StyleCss { get; set; }

		public string NomeArquivo { get; set; }

		public string MensagemConfirmacao { get; set; }

		public bool AjaxMethod { get; set; }

		public string BtnId { get; set; }

		public bool RecarregarPagina { get; set; }
	}
}

using System.Web.Hosting;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace ParceiroRural.Domain.Relatorios
{
    /// <summary>
    /// Draws the header image once, when the document opens. It is not drawn again per page.
    /// </summary>
    internal sealed class PageEvent : PdfPageEventHelper
    {
        #region Contructors
        private readonly string _headerPath;
        public PageEvent()
        {
            // Resolved through the hosting environment, so this only works inside a hosted web
            // application.
            _headerPath = HostingEnvironment.MapPath("~/Content/Imagens/header.png");
        }
        #endregion

        #region Métodos
        public override void OnOpenDocument(PdfWriter writer, Document document)
        {
            // Carregar a imagem do header
            Image headerImage = Image.GetInstance(_headerPath);
            headerImage.Border = 0;

            // Ajustar largura da imagem para a largura útil do documento
            float pageWidth = PageSize.A4.Width -
                              document.LeftMargin -
                              document.RightMargin;

            // Criar tabela de 1 célula para aplicar o header como conteúdo do documento
            PdfPTable table = new PdfPTable(new float[] { pageWidth })
            {
                TotalWidth = pageWidth
            };

            // true scales the image to fit the cell width.
            PdfPCell cell = new PdfPCell(headerImage, true);
            cell.Border = 0;
            table.AddCell(cell);

            // Escrever o header no topo do documento
            table.WriteSelectedRows(
                0, -1,
                document.Left,
                document.Top + 30,
                writer.DirectContent
            );
        }
        #endregion
    }
}

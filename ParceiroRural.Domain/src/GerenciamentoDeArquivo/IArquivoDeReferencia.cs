/*
 * Describes a stored file: the id, name, folder, prefix and content type are read-only, while
 * Binario can also be assigned.
 */
namespace ParceiroRural.Domain.GerenciamentoDeArquivo
{
	public interface IArquivoDeReferencia
	{
		int Id { get; }
		string Nome { get; }
		byte[] Binario { get; set; }
		string Pasta { get; }
		string Prefixo { get; }
		string ContentType { get; }
	}
}

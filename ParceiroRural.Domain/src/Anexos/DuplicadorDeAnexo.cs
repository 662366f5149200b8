using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using ParceiroRural.Domain.Arquivos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Anexos
{
    /// <summary>
    /// Copies an attachment (its data and its stored file) as a new attachment linked to the
    /// proposal.
    /// </summary>
    internal sealed class DuplicadorDeAnexo : IDuplicadorDeAnexo
    {
        private readonly IParceiroRuralContext _context;

        public DuplicadorDeAnexo(IParceiroRuralContext context)
        {
            _context = context;
        }

        public async Task<Anexo> DuplicarAsync(int idProposta, int idAnexo)
        {
            // First throws when the attachment does not exist.
            var original = await _context.Anexos.Include(q => q.Arquivo).FirstAsync(q => q.Id == idAnexo);
            await original.Arquivo.CarregarAsync();

            var anexo = new Anexo
            {
                IdAnexoNecessario = original.IdAnexoNecessario,
                IdAssociado = original.IdAssociado,
                IdTecnicoAgronomo = original.IdTecnicoAgronomo,
                IdCategoriaDoAnexo = original.IdCategoriaDoAnexo,
                NomeArquivo = original.NomeArquivo,
                ContentType = original.ContentType,
                DataCriacao = DateTime.Now,
                DataEmissao = original.DataEmissao,
                DataVencimento = original.DataVencimento,
                Justificativa = original.Justificativa,
                JustificativaBacenVencido = original.JustificativaBacenVencido
            };
            anexo.Arquivo = new Arquivo { Anexo = anexo, Binario = original.Arquivo?.Binario };

            _context.Anexos.Add(anexo);
            _context.PropostaAnexos.Add(new PropostaAnexo { IdProposta = idProposta, Anexo = anexo });
            await _context.SaveChangesAsync();

            if (anexo.Arquivo.Binario != null)
                await anexo.Arquivo.UploadAsync();

            return anexo;
        }
    }
}

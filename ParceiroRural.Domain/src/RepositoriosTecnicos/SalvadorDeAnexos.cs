/*
 * Saves a batch of attachments for one user and then uploads their files. Each attachment gets the
 * same creation time and the user's id before it is added and saved.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Arquivos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.RepositoriosTecnicos
{
    public sealed class SalvadorDeAnexos : ISalvadorDeAnexos
    {
        private readonly IParceiroRuralContext _context;
        private readonly DateTime _hoje;

        public SalvadorDeAnexos(IParceiroRuralContext context)
        {
            _context = context;
            // Captured once per instance, so every attachment saved through this instance shares
            // this timestamp.
            _hoje = DateTime.Now;
        }

        public async Task SalvarAsync(Anexo[] anexos, int idUsuario)
        {
            foreach (var anexo in anexos)
            {
                anexo.DataCriacao = _hoje;
                anexo.IdTecnicoAgronomo = idUsuario;
                _context.Anexos.Add(anexo);
                await _context.SaveChangesAsync();
            }

            // The upload runs only after every save succeeds, so a failing save stops it.
            await ArquivoDeReferenciaHelper.UploadAsync(anexos.Select(q => q.Arquivo));
        }
    }
}

/*
 * Groups a proposal's uploaded attachments into response sections by where they are used, under
 * the requirement each attachment fulfils. Converter walks the attachments and, for each one,
 * picks a section key from its matrícula links or from the requirement's own LocalUso. It hands
 * the attachment to AdicionarAnexoAoAgrupamento, which finds or creates that section and the
 * requirement entry inside it, then appends the converted attachment. After all attachments are
 * placed, each section's entries are sorted by Ordem and the sections are put in a fixed order.
 * The nested records are flat copies of attachment, analysis and answer data for the response.
 */
namespace ParceiroRural.Domain.ViewModels.AnexosNecessario
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using IronBug.Helpers;
    using ParceiroRural.Domain.Anexos;
    using ParceiroRural.Domain.AnexosNecessarios;
    using ParceiroRural.Domain.AnexosNecessarios.Enums;
    using ParceiroRural.Domain.AnexosDaMatricula;
    using ParceiroRural.Domain.AnalisesSureg.Enums;
    using ParceiroRural.Domain.CamposDinamicos;

    /// <summary>
    /// One section of the response: a LocalUso key, its display name and the requirement entries
    /// placed under it.
    /// </summary>
    public sealed record AnexoNecessarioAgrupadoPorLocalDeUsoResponse
    {
        public int LocalUso { get; set; }
        public string Nome { get; set; }
        public List<AgrupamentoDeLocalDeUsoEAnexo> Itens { get; set; } = new();

        /// <summary>
        /// Every attachment's IdAnexoNecessario must appear in anexosNecessarios, since First
        /// throws when no requirement matches. An empty anexos list yields an empty result.
        /// </summary>
        public static List<AnexoNecessarioAgrupadoPorLocalDeUsoResponse> Converter(List<AnexoNecessario> anexosNecessarios, List<Anexo> anexos, int idProposta)
        {
            var response = new List<AnexoNecessarioAgrupadoPorLocalDeUsoResponse>();

            foreach (var anexo in anexos)
            {
                var anexoNecessario = anexosNecessarios.First(q => q.Id == anexo.IdAnexoNecessario);

                // The same idProposta is tested against the proposal ids on the matrícula's
                // guarantees and against the analysis ids on its technical analyses; either test
                // passing overrides the requirement's own LocalUso.
                var contemAnexoDaMatriculaDaProposta = anexo.AnexosDaMatricula.Any(q => q.Matricula.Garantias.Any(g => g.IdProposta == idProposta));
                var contemAnexoDaMatriculaDaAtec = anexo.AnexosDaMatricula.Any(q => q.Matricula.AnalisesTecnicaMatriculas.Any(g => g.IdAnaliseTecnica == idProposta));

                // A match on both sides goes to the combined key 999, which the grouping method
                // names "Proposta/Garantia"; a match on neither falls back to the requirement's
                // LocalUso.
                if (contemAnexoDaMatriculaDaProposta && contemAnexoDaMatriculaDaAtec)
                    AdicionarAnexoAoAgrupamento(anexoNecessario, anexo, response, 999);
                else if (contemAnexoDaMatriculaDaProposta)
                    AdicionarAnexoAoAgrupamento(anexoNecessario, anexo, response, (int)LocalDeUso.Proposta);
                else if (contemAnexoDaMatriculaDaAtec)
                    AdicionarAnexoAoAgrupamento(anexoNecessario, anexo, response, (int)LocalDeUso.AnaliseTecnica);
                else
                    AdicionarAnexoAoAgrupamento(anexoNecessario, anexo, response, (int)anexoNecessario.LocalUso);
            }

            // Entries are sorted only after every attachment is placed, because new entries are
            // appended in attachment order.
            foreach (var item in response)
            {
                item.Itens = item.Itens.OrderBy(q => q.Ordem).ToList();
            }

            // Section order: Proposta first, then the combined 999 section, then AnaliseTecnica;
            // any other value v sorts by 3 + v, so the remaining sections follow in ascending
            // LocalUso.
            return response.OrderBy(q => q.LocalUso switch
            {
                (int)LocalDeUso.Proposta => 0,
                999 => 1,
                (int)LocalDeUso.AnaliseTecnica => 2,
                _ => 3 + q.LocalUso
            }).ToList();
        }

        /// <summary>
        /// Mutates the shared agrupamentos list, so sections and entries are reused across calls
        /// and each requirement appears at most once per section.
        /// </summary>
        private static void AdicionarAnexoAoAgrupamento(AnexoNecessario anexoNecessario, Anexo anexo, List<AnexoNecessarioAgrupadoPorLocalDeUsoResponse> agrupamentos, int localDeUso)
        {
            // A missing section is created on first use and added at once, so later attachments
            // with the same key find it.
            var agrupamento = agrupamentos.FirstOrDefault(q => q.LocalUso == localDeUso);
            if (agrupamento == null)
            {
                // 999 has no LocalDeUso member of its own, so it gets a fixed name; every other
                // key is cast to the enum and shown by its display name.
                var nomeAgrupamento = localDeUso == 999 ? "Proposta/Garantia" : EnumHelper.DisplayName((LocalDeUso)localDeUso);
                agrupamento = new AnexoNecessarioAgrupadoPorLocalDeUsoResponse
                {
                    LocalUso = localDeUso,
                    Nome = nomeAgrupamento
                };
                agrupamentos.Add(agrupamento);
            }

            // A requirement matched by several attachments under the same key gets one entry that
            // collects all of them.
            var item = agrupamento.Itens.FirstOrDefault(q => q.IdAnexoNecessario == anexoNecessario.Id);
            if (item == null)
            {
                item = new()
                {
                    IdAnexoNecessario = anexoNecessario.Id,
                    Ordem = anexoNecessario.Ordem,
                    Descricao = anexoNecessario.Descricao
                };
                agrupamento.Itens.Add(item);
            }

            // Appends a single converted attachment to the entry's list.
            item.Anexos.AddRange([AnexoResponse.Converter(anexo, anexoNecessario)]);
        }

        /// <summary>
        /// One requirement inside a section; Ordem is copied from the requirement and drives the
        /// sort in Converter.
        /// </summary>
        public sealed record AgrupamentoDeLocalDeUsoEAnexo
        {
            public object Ordem { get; set; }
            public int IdAnexoNecessario { get; set; }
            public string Descricao { get; set; }
            public List<AnexoResponse> Anexos { get; set; } = new();
        }

        /// <summary>
        /// Flattened view of one attachment, with requirement flags and its latest analysis details
        /// merged in.
        /// </summary>
        public sealed record AnexoResponse
        {
            public int Id { get; set; }
            public string NomeArquivo { get; set; }
            public string ContentType { get; set; }
            public DateTime DataCriacao { get; set; }
            public DateTime? DataEmissao { get; set; }
            public DateTime? DataVencimento { get; set; }
            /// <summary>
            /// Stays NaoAnalisado and JaFoiAnalisado stays false when the attachment has no
            /// analysis.
            /// </summary>
            public StatusDoAnexo Status { get; set; } = StatusDoAnexo.NaoAnalisado;
            public string Justificativa { get; set; }
            public string Motivo { get; set; }
            public int IdAnaliseQueSuregEfetuou { get; set; }
            public string NomeDoStatus { get; set; }
            public string NomeDoColaboradorCorroborouVencimento { get; set; }
            public int[] IdsMotivos { get; set; } = [];
            public RespostaResponse[] Respostas { get; set; } = [];
            public RespostaDoCriadorResponse[] RespostasDoCriador { get; set; } = [];
            public bool JaFoiAnalisado { get; set; } = false;
            public bool SolicitarVencimentoAoCadastrar { get; set; } = false;
            public bool VisivelNaCelulaDeDigitacao { get; set; } = false;
            /// <summary>
            /// Filled only when the attachment is linked to a matrícula.
            /// </summary>
            public string Matricula { get; set; } // descrição do ofício - número da matrícula

            public static AnexoResponse Converter(Anexo anexo, AnexoNecessario anexoNecessario)
            {
                var response = new AnexoResponse
                {
                    Id = anexo.Id,
                    NomeArquivo = anexo.NomeArquivo,
                    ContentType = anexo.ContentType,
                    DataCriacao = anexo.DataCriacao,
                    DataEmissao = anexo.DataEmissao,
                    DataVencimento = anexo.DataVencimento,
                    SolicitarVencimentoAoCadastrar = anexoNecessario.SolicitarVencimentoAoCadastrar,
                    VisivelNaCelulaDeDigitacao = anexoNecessario.VisivelNaCelulaDeDigitacao,
                    Respostas = [.. anexo.Respostas.Select(RespostaResponse.Converter)],
                    RespostasDoCriador = [.. anexo.RespostasDoCriador.Select(RespostaDoCriadorResponse.Converter)]
                };

                // Only the first analysis in the collection's order is shown; any others are
                // ignored.
                var analiseSuregAnexo = anexo.AnalisesSuregAnexo.FirstOrDefault();
                if (analiseSuregAnexo != null)
                {
                    response.Status = analiseSuregAnexo.Status;
                    response.IdAnaliseQueSuregEfetuou = analiseSuregAnexo.Id;
                    response.NomeDoStatus = EnumHelper.DisplayName(analiseSuregAnexo.Status);
                    response.Motivo = analiseSuregAnexo.Motivo;
                    response.Justificativa = analiseSuregAnexo.Justificativa;
                    response.IdsMotivos = [.. analiseSuregAnexo.AnalisesSuregAnexoMotivoAnexo.Select(q => q.IdMotivoAnexo)];
                    // True for any status other than NaoAnalisado, so it mirrors Status instead of
                    // being stored separately.
                    response.JaFoiAnalisado = analiseSuregAnexo.Status != StatusDoAnexo.NaoAnalisado;
                }

                // The collaborator's name is read through its Usuario when a collaborator is set.
                if (anexo.ColaboradorCorroborouVencimento != null)
                {
                    response.NomeDoColaboradorCorroborouVencimento = anexo.ColaboradorCorroborouVencimento.Usuario.Nome;
                }

                // With several matrícula links only the first is shown, formatted as the office
                // description, a dash and the matrícula number.
                var anexoMatricula = anexo.AnexosDaMatricula.FirstOrDefault();
                if (anexoMatricula != null)
                {
                    response.Matricula = $"{anexoMatricula.Matricula.Oficio.Descricao} - {anexoMatricula.Matricula.Numero}";
                }

                return response;
            }
        }

        /// <summary>
        /// Plain copy of an answer to a dynamic field recorded on the attachment.
        /// </summary>
        public sealed record RespostaResponse
        {
            public int Id { get; set; }
            public int IdCampo { get; set; }
            public int IdAnexo { get; set; }
            public string Descricao { get; set; }
            public static RespostaResponse Converter(Resposta resposta)
            {
                return new RespostaResponse
                {
                    Id = resposta.Id,
                    IdCampo = resposta.IdCampo,
                    IdAnexo = resposta.IdAnexo,
                    Descricao = resposta.Descricao
                };
            }
        }

        /// <summary>
        /// Same shape as RespostaResponse, built from the creator's answers on the attachment.
        /// </summary>
        public sealed record RespostaDoCriadorResponse
        {
            public int Id { get; set; }
            public int IdCampo { get; set; }
            public int IdAnexo { get; set; }
            public string Descricao { get; set; }
            public static RespostaDoCriadorResponse Converter(RespostaDoCriador resposta)
            {
                return new RespostaDoCriadorResponse
                {
                    Id = resposta.Id,
                    IdCampo = resposta.IdCampo,
                    IdAnexo = resposta.IdAnexo,
                    Descricao = resposta.Descricao
                };
            }
        }
    }
}

/*
 * Assembles everything the proposal editing screen needs for a new or existing proposal. Carregar
 * stores the session user, lets CarregarProposta pick the proposal, and checks edit permission. It
 * then falls back to a blank Proposta and builds the response with the Obter methods. These
 * methods share the fields _proposta, _usuario, _temPreProposta and the three source ids, so the
 * order inside Carregar matters. The session user must be stored before the Buscar methods read
 * its Id, and _proposta must be non-null before any Obter method runs.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data.Entity;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Associados;
using ParceiroRural.Domain.CamposDinamicos.Enums;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Historicos;
using ParceiroRural.Domain.ViewModels.Propostas;
using IronBug.Helpers;

namespace ParceiroRural.Domain.Propostas
{
    internal class CarregadorDePropostaParaCriacao : ICarregadorDePropostaParaCriacao
    {
        private readonly IParceiroRuralContext _context;
        private readonly IConfiguracoes _configuracoes;
        private readonly IGerenciadorDeAssociados _gerenciadorDeAssociados;
        private readonly IGeradorDeEnumDeStatusDoAnexo _geradorDeEnumDeStatusDeAnexo;
        private readonly IGeradorDeHistorico _geradorDeHistorico;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        /// <summary>
        /// _usuario is the database user loaded in Carregar, while _usuarioSessao is the session
        /// data passed in. The permission checks in PodeEditarProposta and PropostaHelper receive
        /// _usuario.
        /// </summary>
        private Contas.Usuario _usuario;
        private UsuarioSessao _usuarioSessao;
        private Proposta _proposta;
        /// <summary>
        /// True when the proposal was built from a renovação, a revenda or a pre-proposal rather
        /// than loaded by id. ObterAssociado reads it.
        /// </summary>
        private bool _temPreProposta;
        /// <summary>
        /// These three ids are set only by the matching Buscar method, once its record is found,
        /// and are copied into the view model.
        /// </summary>
        private int? _idRenovacaoSimplificada;
        private int? _idRevenda;
        private int? _idPrePropostaDoLojista;

        public CarregadorDePropostaParaCriacao(
            IParceiroRuralContext context,
            IConfiguracoes configuracoes,
            IGerenciadorDeAssociados gerenciadorDeAssociados,
            IGeradorDeEnumDeStatusDoAnexo geradorDeEnumDeStatusDeAnexo,
            IGeradorDeHistorico geradorDeHistorico,
            IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
        {
            _context = context;
            _configuracoes = configuracoes;
            _gerenciadorDeAssociados = gerenciadorDeAssociados;
            _geradorDeEnumDeStatusDeAnexo = geradorDeEnumDeStatusDeAnexo;
            _geradorDeHistorico = geradorDeHistorico;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
        }

        /// <summary>
        /// Every optional id may be null. When none of them leads to a record, the response
        /// describes a blank new proposal.
        /// </summary>
        public InformacaoDePropostaResponse Carregar(
            UsuarioSessao usuario,
            int? id = null,
            int? idRenovacaoSimplificada = null,
            int? idRevenda = null,
            int? idPrePropostaDoLojista = null
        )
        {
            _usuarioSessao = usuario;
            CarregarProposta(id, idRenovacaoSimplificada, idRevenda, idPrePropostaDoLojista);

            _usuario = _context.Usuarios.Find(_usuarioSessao.Id);

            // The validation runs even when no proposal was found, but its result only matters for
            // an existing one, so a blank proposal is never rejected here.
            var podeEditarProposta = new PodeEditarProposta(_usuario, _proposta, _context).ValidateStopWhenError(out var mensagemDeErro);

            if (_proposta != null && !podeEditarProposta)
            {
                throw new Exception(mensagemDeErro);
            }

            if (_proposta == null)
            {
                // A blank proposal has Id 0, which ObterPalavrasChavesDosAnexosNecessarios treats
                // as having no attachments to list.
                _proposta = new Proposta();
            }

            // The setting is a comma-separated id list, and each piece is converted with ToInt(0).
            var idsUnidades = _configuracoes
                .IdUnidadesPilotoParaChecklistFacil.Split(',')
                .Select(q => q.ToInt(0));

            // Keeps only units that are both in the pilot list and among the session user's units.
            // For example, pilot list 3,7 and user units 7,9 give unit 7 alone. Because the filter
            // already requires membership in idsUnidades, Selecionado is true for every returned
            // unit.
            var listaUnidadesAtendimento = _context.UnidadesDeAtendimento
                .Where(q =>
                    idsUnidades.Contains(q.Id) &&
                    _usuarioSessao.IdsDasUnidades.Contains(q.Id)
                ).Select(q => new UnidadeDeAtendimentoRequest
                {
                    Id = q.Id,
                    Nome = q.Nome,
                    Selecionado = idsUnidades.Contains(q.Id)
                }).OrderBy(q => q.Nome)
                .ToList();

            // The Obter methods run in initializer order, and all of them read the _proposta
            // resolved above.
            var informacoes = new InformacaoDePropostaResponse()
            {
                Proposta = ObterProposta(),
                Enums = ObterEnums(),
                Dropdowns = ObterDropdowns(_context),
                Configuracoes = ObterConfiguracoes(),
                PalavrasChavesDosAnexosNecessarios = ObterPalavrasChavesDosAnexosNecessarios(),
                Unidades= listaUnidadesAtendimento,
                VersaoFormatada = PropostaHelper.VersaoFormatada(_proposta),
                Instrucoes = _configuracoes.InstrucoesParaAgencia
            };

            return informacoes;
        }

        private void CarregarProposta(int? id, int? idRenovacaoSimplificada, int? idRevenda, int? idPrePropostaDoLojista)
        {
            // An id of 0 is treated the same as no id.
            if (id == 0)
            {
                id = null;
            }

            // The ?? chain fixes the precedence: renovação, then revenda, then pre-proposal. It
            // stops at the first hit, so later sources are not queried. Absent ids become 0 and
            // are looked up as such. For example, with both idRevenda and idPrePropostaDoLojista
            // supplied and the revenda found, the pre-proposal is ignored and
            // _idPrePropostaDoLojista is not set.
            _proposta = BuscarRenovacaoSimplificada(idRenovacaoSimplificada ?? 0)
                ?? BuscarRevenda(idRevenda ?? 0)
                ?? BuscarPrePropostaDoLojista(idPrePropostaDoLojista ?? 0);

            _temPreProposta = _proposta != null;

            // The plain id is consulted only when no source produced a proposal. An unknown id
            // leaves _proposta null, which Carregar turns into a blank proposal.
            if (!_temPreProposta && id != null)
            {
                _proposta = _context.Propostas.FirstOrDefault(q => q.Id == id);
            }
        }

        /// <summary>
        /// Builds a new, unsaved proposal in Edicao status for the renovação's associate, stamped
        /// with the current time and the session user. Nothing is added to the context here.
        /// </summary>
        private Proposta BuscarRenovacaoSimplificada(int id)
        {
            var renovacao = _context.RenovacoesSimplificadas.Include(q => q.Associado).FirstOrDefault(q => q.Id == id);

            if (renovacao == null)
            {
                return null;
            }

            _idRenovacaoSimplificada = id;

            var proposta = new Proposta
            {
                Associado = renovacao.Associado,
                Status = StatusDaProposta.Edicao,
                IdUnidadeAtendimento = renovacao.Associado.IdUnidadeAtendimento,
                DataCriacao = DateTime.Now,
                IdColaborador = _usuarioSessao.Id
            };

            return proposta;
        }

        private Proposta BuscarRevenda(int id)
        {
            var revenda = _context.Revendas.FirstOrDefault(q => q.Id == id);

            if (revenda == null)
            {
                return null;
            }

            // A revenda without a service unit stops loading with an exception instead of
            // returning null, so the chain does not move on to the next source.
            if (!revenda.IdUnidadeAtendimento.HasValue)
            {
                throw new Exception("Essa revenda ainda não está pronta para se tornar uma proposta");
            }

            // The associate is matched through the revenda's current account, and a missing match
            // throws.
            var associado = AssociadoHelper.BuscarPorContaCorrente(_context.Associados, revenda.ContaCorrente);

            if (associado == null)
            {
                throw new Exception("Associado não existe");
            }

            _idRevenda = id;

            // The unit comes from the revenda itself, while the other two sources copy the
            // associate's unit.
            var proposta = new Proposta
            {
                Associado = associado,
                Status = StatusDaProposta.Edicao,
                IdUnidadeAtendimento = revenda.IdUnidadeAtendimento.Value,
                DataCriacao = DateTime.Now,
                IdColaborador = _usuarioSessao.Id
            };

            return proposta;
        }

        private Proposta BuscarPrePropostaDoLojista(int id)
        {
            var prePropostaDoLojista = _context.PrePropostasDoLojista.Include(q => q.Associado).FirstOrDefault(q => q.Id == id);

            if (prePropostaDoLojista == null)
            {
                return null;
            }

            // A pre-proposal that is found but has no linked associate throws, so the plain id is
            // never tried in that case.
            if (!prePropostaDoLojista.IdAssociado.HasValue)
            {
                throw new Exception("Essa pré proposta não tem um associado vinculado");
            }

            _idPrePropostaDoLojista = id;

            var proposta = new Proposta
            {
                Associado = prePropostaDoLojista.Associado,
                Status = StatusDaProposta.Edicao,
                IdUnidadeAtendimento = prePropostaDoLojista.Associado.IdUnidadeAtendimento,
                DataCriacao = DateTime.Now,
                IdColaborador = _usuarioSessao.Id
            };

            return proposta;
        }

        /// <summary>
        /// Copies the proposal's fields, converts its related entities through their view model
        /// Converter methods, and adds computed flags from PropostaHelper along with the source
        /// ids.
        /// </summary>
        private PropostaEditadaRequest ObterProposta()
        {
            var viewModel = new PropostaEditadaRequest
            {
                Id = _proposta.Id,
                SeguroTranquilidadeFinanceira = _proposta.SeguroTranquilidadeFinanceira,
                Valor = _proposta.Valor,
                QuantidadeUnidadeMedida = _proposta.QuantidadeUnidadeMedida,
                PularFaseDoTecnico = _proposta.PularFaseDoTecnico,
                PorcentagemDaAstec = _proposta.PorcentagemDaAstec,
                Juros = _proposta.Juros,
                NumeroDeParcelasDaOperacao = _proposta.NumeroDeParcelasDaOperacao,
                TemProtec = _proposta.TemProtec,
                TemSeguroOuProagro = _proposta.TemSeguroOuProagro,
                VerificouPreAprovado = _proposta.VerifcouPreAprovado,
                Parecer = _proposta.Parecer,
                TemOcorrenciaSerasa = _proposta.TemOcorrenciaSerasa,
                JustificativaSerasa = _proposta.JustificativaSerasa,
                IdTipoDeSolo = _proposta.IdTipoDeSolo,
                IdTipoDeAdDoSolo = _proposta.IdTipoDeAdDoSolo,
                IdTipoDeCultivar = _proposta.IdTipoDeCultivar,
                IdTipoDeManejo = _proposta.IdTipoDeManejo,
                Periodo = _proposta.Periodo,
                DataInicialDeColheita = _proposta.DataInicialDeColheita,
                DataInicialDePlantio = _proposta.DataInicialDePlantio,
                DataFinalDeColheita = _proposta.DataFinalDeColheita,
                DataFinalDePlantio = _proposta.DataFinalDePlantio,
                DataDeAtualizacaoDoCadastro = _proposta.DataDeAtualizacaoDoCadastro,
                FluxoNovo = _proposta.FluxoNovo,

                Associado = ObterAssociado(),
                TipoDeEmprestimo = TipoDeEmprestimoDaPropostaEditadaViewModel.Converter(_proposta.TipoDeEmprestimo),
                TipoDeSubcultura = TipoDeSubculturaViewModel.Converter(_proposta.TipoDeSubcultura),
                TecnicoAgronomo = TecnicoAgronomoDaPropostaEditadaViewModel.Converter(_proposta.TecnicoAgronomo),
                CapacidadeDePagamento = CapacidadeDePagamentoDaPropostaEditadaViewModel.Converter(_proposta.CapacidadeDePagamento),
                PreAprovado = PreAprovadoDaPropostaEditadaViewModel.Converter(_proposta.PreAprovado),
                CedulaDoProdutorRural = CedulaDoProdutorRuralDaPropostaEditadaViewModel.Converter(_proposta.CedulaDoProdutorRural),
                Historicos = ObterHistoricos(),
                IdRenovacaoSimplificada = _idRenovacaoSimplificada,
                IdRevenda = _idRevenda,
                IdPrePropostaDoLojista = _idPrePropostaDoLojista,

                EhNova = PropostaHelper.EhNova(_proposta),
                TemPreAprovado = _proposta.PreAprovado != null,
                EstaEmAnaliseSureg = PropostaHelper.EstaEmAnaliseSureg(_proposta),
                PassouPorAnalise = PropostaHelper.PassouPorAnalise(_proposta),
                PossuiAnaliseTecnica = PropostaHelper.PossuiAnaliseTecnica(_proposta)
            };

            // The action permissions are computed only for existing proposals viewed by a
            // collaborator; otherwise they keep their default values. PodeImprimir takes the
            // result of PodeEditar.
            if (!PropostaHelper.EhNova(_proposta) && UsuarioHelper.EhColaborador(_usuario)) 
            {
                viewModel.PodeImprimir = PropostaHelper.PodeEditar(_proposta, _usuario);
                viewModel.PodeExcluir = PropostaHelper.PodeExcluir(_proposta, _usuario);
                viewModel.PodeCancelar = PropostaHelper.PodeCancelar(_proposta, _usuario);
                viewModel.PodeEncaminharParaAnaliseTecnica = PropostaHelper.PodeEncaminharParaAnaliseTecnica(_proposta, _usuario);
                viewModel.PodeEncaminharParaSureg = PropostaHelper.PodeEncaminharParaSureg(_proposta, _usuario);
            }

            return viewModel;
        }

        private object[] ObterPalavrasChavesDosAnexosNecessarios()
        {
            // A proposal with Id 0 has not been saved, so no necessary attachments are looked up.
            if (_proposta.Id == 0)
            {
                return new object[] { };
            }

            // Attachments with blank keywords are skipped. The others have their keywords split on
            // semicolons, so a;b becomes two entries, and are returned as anonymous objects with
            // id and description.
            var palavrasChaves = _listadorDeAnexosNecessarios
                .ParaProposta(_proposta)
                .Where(q => !string.IsNullOrWhiteSpace(q.PalavrasChaves))
                .Select(a => new
                {
                    a.Id,
                    PalavrasChaves = a.PalavrasChaves.Split(';'),
                    a.Descricao
                }
            ).ToArray();

            return palavrasChaves;
        }

        private AssociadoDaPropostaEditadaViewModel ObterAssociado()
        {
            var associado = _proposta.Associado;

            // Null for a blank proposal, which has no associate.
            if (associado == null)
            {
                return null;
            }

            var viewModel = new AssociadoDaPropostaEditadaViewModel
            {
                Id = associado.Id,
                Nome = associado.Nome,
                Documento = associado.Documento,
                ContaCorrente = associado.ContaCorrente,
                IdUnidadeAtendimento = associado.IdUnidadeAtendimento,
                TipoDeAssinatura = associado.TipoDeAssinatura,
                NomeDaUnidadeDeAtendimento = associado.UnidadeDeAtendimento.Nome
            };

            // The Melririo input check runs only for proposals loaded by id or blank ones, not for
            // those built from a pre-proposal.
            if (!_temPreProposta)
            {
                viewModel.UtilizouInsumosMelririo = _gerenciadorDeAssociados
                    .VerificarSeUtilizouInsumosMelririo(associado.Documento);
            }

            return viewModel;
        }

        private IEnumerable ObterHistoricos()
        {
            // Histories are produced only for proposals that are not new. For new ones null is
            // returned rather than an empty sequence. Gerar runs immediately, while the conversion
            // to anonymous objects is deferred until the result is enumerated.
            if (!PropostaHelper.EhNova(_proposta))
            {
                return _geradorDeHistorico
                    .Gerar(_proposta.Id, _usuario.Id)
                    .Select(h => h.ConverterParaAnonimo());
            }

            return null;
        }

        /// <summary>
        /// Gathers the enum option lists for the screen. StatusDoAnexo comes from the injected
        /// generator instead of EnumHelper.
        /// </summary>
        private object ObterEnums()
        {
            return new
            {
                TipoDeAssinatura = EnumHelper.ToViewModel<TipoDeAssinatura>(),
                TipoDeCampo = EnumHelper.ToViewModel<TipoDeCampo>(),
                SeguroTranquilidadeFinanceira = EnumHelper.ToViewModel<SeguroTranquilidadeFinanceira>(),
                TipoDeRecurso = EnumHelper.ToViewModel<TipoDeRecurso>(),
                FaseDeProducaoDaCedulaDoProdutorRural = EnumHelper.ToViewModel<FaseDeProducaoDaCedulaDoProdutorRural>(),
                RegimeDeCriacaoDaCedulaDoProdutorRural = EnumHelper.ToViewModel<RegimeDeCriacaoDaCedulaDoProdutorRural>(),
                TipoDeOvoDaCedulaDoProdutorRural = EnumHelper.ToViewModel<TipoDeOvoDaCedulaDoProdutorRural>(),
                GrupoDaCulturaDaCedulaDoProdutorRural = EnumHelper.ToViewModel<GrupoDaCulturaDaCedulaDoProdutorRural>(),
                StatusDoAnexo = _geradorDeEnumDeStatusDeAnexo.Gerar(),
            };
        }

        /// <summary>
        /// Static and given the context explicitly, so it reads none of the loaded proposal state.
        /// </summary>
        private static object ObterDropdowns(IParceiroRuralContext context)
        {
            return new
            {
                TipoDeSolo = context.TiposDeSolo.ToDropdown(),
                TipoDeAdDoSolo = context.TiposDeAdDoSolo.ToDropdown(),
                TipoDeCultivar = context.TiposDeCultivar.ToDropdown(),
                TipoDeManejo = context.TiposDeManejo.ToDropdown()
            };
        }

        private object ObterConfiguracoes()
        {
            // Exposes the two settings the screen uses: the Astec percentage and the minimum grade
            // for the guarantee justification.
            return new
            {
                PorcentagemParaValorAstec = _configuracoes.PorcentagemParaValorAstec,
                GrauMinimoDeJustificativaDaGarantia = _configuracoes.GrauMinimoDeJustificativaDaGarantia
            };
        }
    }
}

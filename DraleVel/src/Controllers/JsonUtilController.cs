/*
 * Exposes two GET endpoints that turn a fixed list of domain enums into JSON-ready data. Both read
 * the Types list and, for each enum value, build an object with its integer Value, its member Name
 * and the Displayname from the IronBug.Helpers extension. ListEnums returns one enum chosen by
 * simple type name. ListAllEnums returns every listed enum keyed by its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using IronBug.Helpers;
using DraleVel.Api;

namespace DraleVel.Controllers
{
    public sealed class JsonUtilController : BaseApiController
    {
        [HttpGet]
        [Route("~/JsonUtil/ListEnums")]
        public IHttpActionResult ListEnums(string typeName)
        {
            // Matches on the type's simple Name with ordinal, case-sensitive equality.
            // "TipoDeUsuario" finds the Contas enum, while "tipodeusuario" or a
            // namespace-qualified name finds nothing.
            var type = Types.FirstOrDefault(q => q.Name == typeName);

            if (type == null)
            {
                // An unknown name yields a Success response with no data rather than an error.
                return Success();
            }

            var values = Enum.GetValues(type);

            var result = new List<object>();

            foreach (Enum value in values)
            {
                // (int)(object)value unboxes the enum to int, which works only for enums whose
                // underlying type is int. Any other underlying type throws InvalidCastException.
                result.Add(new
                {
                    Value = (int)(object)value,
                    Name = Enum.GetName(type, value),
                    Displayname = value.DisplayName()
                });
            }

            return Success(result);
        }

        [HttpGet]
        [Route("~/JsonUtil/ListAllEnums")]
        public IHttpActionResult ListAllEnums()
        {
            var data = new Dictionary<string, List<object>>();

            foreach (Type type in Types)
            {
                var values = Enum.GetValues(type);

                var result = new List<object>();

                foreach (Enum value in values)
                {
                    result.Add(new
                    {
                        Value = (int)(object)value,
                        Name = Enum.GetName(type, value),
                        Displayname = value.DisplayName()
                    });
                }

                // Dictionary.Add throws on a repeated key, so every type in Types must have a
                // distinct simple Name, even across namespaces.
                data.Add(type.Name, result);
            }

            return Success(data);
        }


        /// <summary>
        /// Only enums listed here are reachable by either endpoint, and the list is built for each
        /// controller instance. Every entry must be an enum type, since Enum.GetValues rejects any
        /// other type.
        /// </summary>
        private List<Type> Types { get; } = new List<Type>
        {
            typeof(ParceiroRural.Domain.SistemasDeProducao.Enums.TipoDeSistemaDeProducao),
            typeof(ParceiroRural.Domain.Propostas.Enums.StatusDaProposta),
            typeof(ParceiroRural.Domain.CamposDinamicos.Enums.TipoDeCampo),
            typeof(ParceiroRural.Domain.Gerais.Enums.TipoDeRecurso),
            typeof(ParceiroRural.Domain.AnexosNecessarios.Enums.LocalDeUso),
            typeof(ParceiroRural.Domain.Relatorios.Enums.TipoDeFiltroDeData),
            typeof(ParceiroRural.Domain.Relatorios.Enums.TipoDePesquisa),
            typeof(ParceiroRural.Domain.Relatorios.Enums.TipoDeFiltroNullBoolean),
            typeof(ParceiroRural.Domain.Contas.Enums.TipoDeUsuario),
            typeof(ParceiroRural.Domain.AnalisesSureg.Enums.Area),
            typeof(ParceiroRural.Domain.AnalisesSureg.Enums.StatusDoAnexo),
            typeof(ParceiroRural.Domain.CapacidadesDePagamento.Enums.BacenDesconsideradoFoiAprovado),
            typeof(ParceiroRural.Domain.Mensageria.Enums.TipoDeMensagemSms),
            typeof(ParceiroRural.Domain.RecursosLiberados.Enums.StatusDoAnexoDoRecursoLiberado),
            typeof(ParceiroRural.Domain.DeclaracoesVinculadas.Enums.TipoDeDeclaracao),
            typeof(ParceiroRural.Domain.Dossies.Enums.StatusDoAnexoDoDossie),
            typeof(ParceiroRural.Domain.AnalisesSureg.Enums.PassivelDeSeguro),
            typeof(ParceiroRural.Domain.Assinantes.Enums.TipoDeAssinante),
            typeof(ParceiroRural.Domain.Gerais.Enums.TipoDeAssinatura),
            typeof(ParceiroRural.Domain.Gerais.Enums.TipoDeDocumento),
            typeof(ParceiroRural.Domain.TermosDeQuitacao.Enums.TipoDeTermoDeQuitacao),
            typeof(ParceiroRural.Domain.PreFormalisticasBndes.Enums.StatusDoDocumentoDaFormalizacaoAnexo),
            typeof(ParceiroRural.Domain.Propostas.Enums.SeguroTranquilidadeFinanceira),
            typeof(ParceiroRural.Domain.Lojistas.Enums.StatusDaPrePropostaDoLojista),
            typeof(ParceiroRural.Domain.TermosDeQuitacao.Enums.TipoDeDocumentoDoTermoDeQuitacao)
        };
    }
}

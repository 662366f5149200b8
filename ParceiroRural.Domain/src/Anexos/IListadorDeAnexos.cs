/*
 * Lists a proposal's attachments in two ways: grouped under each required attachment passed in, or
 * filtered by an array of usage locations.
 */
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Propostas;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Anexos
{
    public interface IListadorDeAnexos
    {
        IEnumerable<(AnexoNecessario anexoNecessario, IEnumerable<Anexo> anexos)> Listar(Proposta proposta, IEnumerable<AnexoNecessario> anexosNecessarios);
        IEnumerable<Anexo> Listar(Proposta proposta, LocalDeUso[] locaisDeUso);
    }
}

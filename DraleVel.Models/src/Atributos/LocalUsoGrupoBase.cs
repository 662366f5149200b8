/*
 * Base attribute whose protected constructor makes each sealed subclass set Descricao, the name of
 * its group.
 */
using System;

namespace DraleVel.Atributos
{
    public abstract class LocalUsoGrupoBase : Attribute
    {
        protected LocalUsoGrupoBase(string descricao)
        {
            Descricao = descricao;
        }
        
        public string Descricao { get; private set; }
    }
}

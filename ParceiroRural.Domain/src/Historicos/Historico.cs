/*
 * A timeline entry for a proposal, recording who acted and when, with one int Status whose meaning
 * depends on Tipo. The two enum properties are typed views over that same pair of fields.
 */
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.SegurosProagro;
using System;

namespace ParceiroRural.Domain.Historicos
{
    public class Historico
    {
        public int Id { get; set; }
        public int IdProposta { get; set; }
        public int IdUsuario { get; set; }
        public DateTime Data { get; set; }
        public TipoDeHistorico Tipo { get; set; }
        /// <summary>
        /// Stores the raw value of whichever enum Tipo names; it is not meant to be read without
        /// Tipo.
        /// </summary>
        public int Status { get; set; }
        public virtual Propostas.Proposta Proposta { get; set; }
        public virtual Contas.Usuario Usuario { get; set; }

        /// <summary>
        /// The setter writes both Tipo and Status. The getter throws when Tipo names the other
        /// enum, so an entry written through AcaoDoSeguroProagro and read here throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public AcaoDaProposta AcaoDaProposta
        {
            get
            {
                if (Tipo == TipoDeHistorico.AcaoDaProposta)
                {
                    return (AcaoDaProposta)Status;
                }

                throw new ArgumentOutOfRangeException();
            }
            set
            {
                Tipo = TipoDeHistorico.AcaoDaProposta;
                Status = (int)value;
            }
        }

        public AcaoDoSeguroProagro AcaoDoSeguroProagro
        {
            get
            {
                if (Tipo == TipoDeHistorico.AcaoDoSeguroProagro)
                {
                    return (AcaoDoSeguroProagro)Status;
                }

                throw new ArgumentOutOfRangeException();
            }
            set
            {
                Tipo = TipoDeHistorico.AcaoDoSeguroProagro;
                Status = (int)value;
            }
        }

        public bool OcultarNoTimeline { get; set; }
    }
}

/*
 * Records one return reason raised on an AnaliseSureg: which reason it is, the optional user who
 * pointed it out, and its creation time. DataDeResolucao is optional, unlike the creation date.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Contas;
using System;

namespace ParceiroRural.Domain.MotivosDeDevolucao
{
    public class MotivoDeDevolucaoDaAnaliseSureg
    {
        public int Id { get; set; }
        public int IdMotivoDeDevolucao { get; set; }
        public int IdAnaliseSureg { get; set; }
        public int? IdUsuarioQueApontou { get; set; }
        public DateTime DataDeCricao { get; set; }
        public DateTime? DataDeResolucao { get; set; }

        public virtual MotivoDeDevolucao MotivoDeDevolucao { get; set; }
        public virtual AnaliseSureg AnaliseSureg { get; set; }
        public virtual Usuario UsuarioQueApontou { get; set; }
    }
}

/*
 * Entity for a crop type of the cédula, holding a name, a group, an optional unit of measure, a
 * set of boolean flags and the animal types it allows.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural
{
    public class TipoDeCulturaDaCedulaDoProdutorRural : ICamposCustomizaveisDaCedulaDoProdutorRural
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public GrupoDaCulturaDaCedulaDoProdutorRural Grupo { get; set; }
        /// <summary>
        /// This is nullable, so a crop type may have no unit;
        /// ExcluidorDeTipoDeMedidaDaCedulaDoProdutorRural checks this column to choose between a
        /// soft and a hard delete.
        /// </summary>
        public int? IdUnidadeDeMedida { get; set; }
        public bool Excluido { get; set; }
        public virtual TipoDeMedidaDaCedulaDoProdutorRural UnidadeDeMedida { get; set; }
        public bool AreaTotal { get; set; }
        public bool DataDeColheita { get; set; }
        public bool DataDePlantio { get; set; }
        public bool FaseDeProducao { get; set; }
        public bool Periodos { get; set; }
        public bool PrecoUnitarioEsperado { get; set; }
        public bool ProducaoTotal { get; set; }
        public bool ProdutividadeEsperadaPorAnimal { get; set; }
        public bool ProdutividadeEsperadaPorHectare { get; set; }
        public bool QuantidadeDeAnimais { get; set; }
        public bool QuantidadeDeProdutoDaCpr { get; set; }
        public bool QuantidadeTotalDeAnimais { get; set; }
        public bool RegimeDeCriacao { get; set; }
        public bool Safras { get; set; }
        public bool TipoDeAnimal { get; set; }
        public bool TipoDeOvo { get; set; }
        public bool Ativo { get; set; } = true;
        /// <summary>
        /// The setter is private and the set starts empty, so the collection is never null on a new
        /// instance; the animal type excluidor removes itself from this set before deleting.
        /// </summary>
        public virtual ICollection<TipoDeAnimalDaCedulaDoProdutorRural> TiposDeAnimaisPermitidos { get; private set; } = new HashSet<TipoDeAnimalDaCedulaDoProdutorRural>();
    }
}

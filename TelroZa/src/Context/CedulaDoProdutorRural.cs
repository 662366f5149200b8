/*
 * Maps one row of the dbo.CedulaDoProdutorRural table for LINQ to SQL. Each column property stores
 * its value in a private field and, only when the value actually differs, raises PropertyChanging
 * before the write and PropertyChanged after it, so a DataContext can track the edit. Three
 * EntityRef fields hold the linked Proposta, animal-type and culture-type entities. Their scalar
 * key properties refuse changes once the reference is loaded or assigned, while the association
 * setters keep the scalar key and the other side of each relationship in step. The primary key
 * doubles as the foreign key to Proposta, which holds a single back-reference, whereas the two
 * type entities keep collections of these rows.
 */
#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CedulaDoProdutorRural")]
	public class CedulaDoProdutorRural : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every SendPropertyChanging call, so no argument object is allocated per
		/// change. Because its property name is empty, a PropertyChanging listener cannot tell
		/// which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key and, at the same time, the key of the linked Proposta; the Proposta setter
		/// writes this field directly.
		/// </summary>
		private int _IdProposta;
		
		/// <summary>
		/// Foreign key mirrored by the TipoDeCulturaDaCedulaDoProdutorRural association; null means
		/// no culture type is linked.
		/// </summary>
		private System.Nullable<int> _IdTipoDeCultura;
		
		/// <summary>
		/// Column-backed fields follow. Nullable types match columns declared without NOT NULL, so
		/// null is stored as database NULL.
		/// </summary>
		private System.Nullable<decimal> _AreaTotal;
		
		private System.Nullable<int> _FaseDeProducao;
		
		private System.Nullable<int> _Periodos;
		
		private System.Nullable<decimal> _PrecoUnitarioEsperado;
		
		private System.Nullable<int> _ProducaoTotal;
		
		private System.Nullable<int> _ProdutividadeEsperadaPorAnimal;
		
		private System.Nullable<int> _QuantidadeDeAnimais;
		
		private System.Nullable<int> _QuantidadeDeProdutoDaCpr;
		
		private System.Nullable<int> _QuantidadeTotalDeAnimais;
		
		private System.Nullable<int> _IdTipoDeAnimal;
		
		private System.Nullable<int> _TipoDeOvo;
		
		private System.Nullable<int> _ProdutividadeEsperadaPorHectare;
		
		private System.Nullable<int> _Safras;
		
		private System.Nullable<int> _RegimeDeCriacao;
		
		private string _FinalidadeDoFinanciamento;
		
		private System.Nullable<int> _QuantidadeDoTermoDeDepositoDaComercializacao;
		
		private System.Nullable<decimal> _PrecoUnitarioDaComercializacao;
		
		private System.Nullable<int> _AnosExercicioParaJuridica;
		
		private System.Nullable<int> _QuantidadeParaJuridica;
		
		private System.Nullable<decimal> _PrecoUnitarioParaJuridica;
		
		/// <summary>
		/// Lazily holds the linked Proposta. The flag HasLoadedOrAssignedValue decides whether
		/// IdProposta may still be changed directly.
		/// </summary>
		private EntityRef<Proposta> _Proposta;

        private EntityRef<TipoDeAnimalDaCedulaDoProdutorRural> _TipoDeAnimalDaCedulaDoProdutorRural;

        private EntityRef<TipoDeCulturaDaCedulaDoProdutorRural> _TipoDeCulturaDaCedulaDoProdutorRural;

        /// <summary>
        /// Default EntityRef values start with nothing loaded or assigned, so the key setters
        /// accept changes until an association is loaded or set.
        /// </summary>
        public CedulaDoProdutorRural()
		{
			this._Proposta = default(EntityRef<Proposta>);
            this._TipoDeAnimalDaCedulaDoProdutorRural = default(EntityRef<TipoDeAnimalDaCedulaDoProdutorRural>);
            this._TipoDeCulturaDaCedulaDoProdutorRural = default(EntityRef<TipoDeCulturaDaCedulaDoProdutorRural>);
		}

		/// <summary>
		/// UpdateCheck.Never keeps this and every other column out of the optimistic-concurrency
		/// WHERE clause, so updates do not compare old values against the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				// Skipping equal values means no change events fire and the change tracker sees
				// nothing when the same key is assigned again.
				if ((this._IdProposta != value))
				{
					// Once the Proposta entity is loaded or assigned, changing only the key would
					// leave it pointing at a different row than the entity. To move the row,
					// assign the Proposta property instead.
					if (this._Proposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Changing must fire before the field is written so that a tracking
					// DataContext can capture the original state first.
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoDeCultura", DbType="Int")]
		public System.Nullable<int> IdTipoDeCultura
		{
			get
			{
				return this._IdTipoDeCultura;
			}
			set
			{
				// Lifted nullable comparison: null versus 5 counts as a change, while null versus
				// null does not, so clearing an already-empty key raises no events.
				if ((this._IdTipoDeCultura != value))
				{
                    // Same guard as IdProposta. After the culture-type reference is loaded or
                    // assigned, change the link through TipoDeCulturaDaCedulaDoProdutorRural.
                    if (this._TipoDeCulturaDaCedulaDoProdutorRural.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoDeCultura = value;
					this.SendPropertyChanged("IdTipoDeCultura");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) keeps two fractional digits in the column, so extra precision held in the
		/// field is not kept once the row is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AreaTotal", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> AreaTotal
		{
			get
			{
				return this._AreaTotal;
			}
			set
			{
				// Decimal comparison is by numeric value, so 1.5m and 1.50m count as equal and
				// raise no events.
				if ((this._AreaTotal != value))
				{
					this.SendPropertyChanging();
					this._AreaTotal = value;
					this.SendPropertyChanged("AreaTotal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_FaseDeProducao", DbType="Int")]
		public System.Nullable<int> FaseDeProducao
		{
			get
			{
				return this._FaseDeProducao;
			}
			set
			{
				if ((this._FaseDeProducao != value))
				{
					this.SendPropertyChanging();
					this._FaseDeProducao = value;
					this.SendPropertyChanged("FaseDeProducao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Periodos", DbType="Int")]
		public System.Nullable<int> Periodos
		{
			get
			{
				return this._Periodos;
			}
			set
			{
				if ((this._Periodos != value))
				{
					this.SendPropertyChanging();
					this._Periodos = value;
					this.SendPropertyChanged("Periodos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PrecoUnitarioEsperado", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> PrecoUnitarioEsperado
		{
			get
			{
				return this._PrecoUnitarioEsperado;
			}
			set
			{
				if ((this._PrecoUnitarioEsperado != value))
				{
					this.SendPropertyChanging();
					this._PrecoUnitarioEsperado = value;
					this.SendPropertyChanged("PrecoUnitarioEsperado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ProducaoTotal", DbType="Int")]
		public System.Nullable<int> ProducaoTotal
		{
			get
			{
				return this._ProducaoTotal;
			}
			set
			{
				if ((this._ProducaoTotal != value))
				{
					this.SendPropertyChanging();
					this._ProducaoTotal = value;
					this.SendPropertyChanged("ProducaoTotal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ProdutividadeEsperadaPorAnimal", DbType="Int")]
		public System.Nullable<int> ProdutividadeEsperadaPorAnimal
		{
			get
			{
				return this._ProdutividadeEsperadaPorAnimal;
			}
			set
			{
				if ((this._ProdutividadeEsperadaPorAnimal != value))
				{
					this.SendPropertyChanging();
					this._ProdutividadeEsperadaPorAnimal = value;
					this.SendPropertyChanged("ProdutividadeEsperadaPorAnimal");
				}
			}
		}
		
		/// <summary>
		/// This and the following plain columns carry no association, so they can be changed at any
		/// time without the foreign-key guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_QuantidadeDeAnimais", DbType="Int")]
		public System.Nullable<int> QuantidadeDeAnimais
		{
			get
			{
				return this._QuantidadeDeAnimais;
			}
			set
			{
				if ((this._QuantidadeDeAnimais != value))
				{
					this.SendPropertyChanging();
					this._QuantidadeDeAnimais = value;
					this.SendPropertyChanged("QuantidadeDeAnimais");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_QuantidadeDeProdutoDaCpr", DbType="Int")]
		public System.Nullable<int> QuantidadeDeProdutoDaCpr
		{
			get
			{
				return this._QuantidadeDeProdutoDaCpr;
			}
			set
			{
				if ((this._QuantidadeDeProdutoDaCpr != value))
				{
					this.SendPropertyChanging();
					this._QuantidadeDeProdutoDaCpr = value;
					this.SendPropertyChanged("QuantidadeDeProdutoDaCpr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_QuantidadeTotalDeAnimais", DbType="Int")]
		public System.Nullable<int> QuantidadeTotalDeAnimais
		{
			get
			{
				return this._QuantidadeTotalDeAnimais;
			}
			set
			{
				if ((this._QuantidadeTotalDeAnimais != value))
				{
					this.SendPropertyChanging();
					this._QuantidadeTotalDeAnimais = value;
					this.SendPropertyChanged("QuantidadeTotalDeAnimais");
				}
			}
		}
		
		/// <summary>
		/// Foreign key mirrored by the TipoDeAnimalDaCedulaDoProdutorRural association; null means
		/// no animal type is linked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoDeAnimal", DbType="Int")]
		public System.Nullable<int> IdTipoDeAnimal
		{
			get
			{
				return this._IdTipoDeAnimal;
			}
			set
			{
				if ((this._IdTipoDeAnimal != value))
				{
                    // Refuses a direct key change once the animal-type entity is loaded or
                    // assigned; set the association property to relink.
                    if (this._TipoDeAnimalDaCedulaDoProdutorRural.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoDeAnimal = value;
					this.SendPropertyChanged("IdTipoDeAnimal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TipoDeOvo", DbType="Int")]
		public System.Nullable<int> TipoDeOvo
		{
			get
			{
				return this._TipoDeOvo;
			}
			set
			{
				if ((this._TipoDeOvo != value))
				{
					this.SendPropertyChanging();
					this._TipoDeOvo = value;
					this.SendPropertyChanged("TipoDeOvo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ProdutividadeEsperadaPorHectare", DbType="Int")]
		public System.Nullable<int> ProdutividadeEsperadaPorHectare
		{
			get
			{
				return this._ProdutividadeEsperadaPorHectare;
			}
			set
			{
				if ((this._ProdutividadeEsperadaPorHectare != value))
				{
					this.SendPropertyChanging();
					this._ProdutividadeEsperadaPorHectare = value;
					this.SendPropertyChanged("ProdutividadeEsperadaPorHectare");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Safras", DbType="Int")]
		public System.Nullable<int> Safras
		{
			get
			{
				return this._Safras;
			}
			set
			{
				if ((this._Safras != value))
				{
					this.SendPropertyChanging();
					this._Safras = value;
					this.SendPropertyChanged("Safras");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_RegimeDeCriacao", DbType="Int")]
		public System.Nullable<int> RegimeDeCriacao
		{
			get
			{
				return this._RegimeDeCriacao;
			}
			set
			{
				if ((this._RegimeDeCriacao != value))
				{
					this.SendPropertyChanging();
					this._RegimeDeCriacao = value;
					this.SendPropertyChanged("RegimeDeCriacao");
				}
			}
		}
		
		/// <summary>
		/// VarChar(300) without NOT NULL, so null is allowed. String inequality here is an ordinal
		/// value comparison, not a reference comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_FinalidadeDoFinanciamento", DbType="VarChar(300)")]
		public string FinalidadeDoFinanciamento
		{
			get
			{
				return this._FinalidadeDoFinanciamento;
			}
			set
			{
				if ((this._FinalidadeDoFinanciamento != value))
				{
					this.SendPropertyChanging();
					this._FinalidadeDoFinanciamento = value;
					this.SendPropertyChanged("FinalidadeDoFinanciamento");
				}
			}
		}
		
		/// <summary>
		/// Plain nullable int column with the same notify-on-change pattern as the columns above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_QuantidadeDoTermoDeDepositoDaComercializacao", DbType="Int")]
		public System.Nullable<int> QuantidadeDoTermoDeDepositoDaComercializacao
		{
			get
			{
				return this._QuantidadeDoTermoDeDepositoDaComercializacao;
			}
			set
			{
				if ((this._QuantidadeDoTermoDeDepositoDaComercializacao != value))
				{
					this.SendPropertyChanging();
					this._QuantidadeDoTermoDeDepositoDaComercializacao = value;
					this.SendPropertyChanged("QuantidadeDoTermoDeDepositoDaComercializacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PrecoUnitarioDaComercializacao", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> PrecoUnitarioDaComercializacao
		{
			get
			{
				return this._PrecoUnitarioDaComercializacao;
			}
			set
			{
				if ((this._PrecoUnitarioDaComercializacao != value))
				{
					this.SendPropertyChanging();
					this._PrecoUnitarioDaComercializacao = value;
					this.SendPropertyChanged("PrecoUnitarioDaComercializacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AnosExercicioParaJuridica", DbType="Int")]
		public System.Nullable<int> AnosExercicioParaJuridica
		{
			get
			{
				return this._AnosExercicioParaJuridica;
			}
			set
			{
				if ((this._AnosExercicioParaJuridica != value))
				{
					this.SendPropertyChanging();
					this._AnosExercicioParaJuridica = value;
					this.SendPropertyChanged("AnosExercicioParaJuridica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_QuantidadeParaJuridica", DbType="Int")]
		public System.Nullable<int> QuantidadeParaJuridica
		{
			get
			{
				return this._QuantidadeParaJuridica;
			}
			set
			{
				if ((this._QuantidadeParaJuridica != value))
				{
					this.SendPropertyChanging();
					this._QuantidadeParaJuridica = value;
					this.SendPropertyChanged("QuantidadeParaJuridica");
				}
			}
		}
		
		/// <summary>
		/// Last plain column; like the other decimal prices, it is stored with two fractional
		/// digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PrecoUnitarioParaJuridica", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> PrecoUnitarioParaJuridica
		{
			get
			{
				return this._PrecoUnitarioParaJuridica;
			}
			set
			{
				if ((this._PrecoUnitarioParaJuridica != value))
				{
					this.SendPropertyChanging();
					this._PrecoUnitarioParaJuridica = value;
					this.SendPropertyChanged("PrecoUnitarioParaJuridica");
				}
			}
		}
		
		/// <summary>
		/// Joins IdProposta on this side to Proposta.Id. IsForeignKey marks this row as the
		/// dependent side of a relationship where Proposta holds a single back-reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_CedulaDoProdutorRural", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				// Also proceeds when nothing is loaded yet. For example, on a new object,
				// assigning null marks the reference as assigned and sets IdProposta to 0, after
				// which the IdProposta setter throws on any change.
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Detaches this row from the old Proposta on both sides before linking the new
					// one, so the old Proposta no longer refers to it.
					if ((previousValue != null))
					{
						this._Proposta.Entity = null;
						previousValue.CedulaDoProdutorRural = null;
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						// Sets the back-reference so that navigation from the Proposta side
						// reaches this row without a reload.
						value.CedulaDoProdutorRural = this;
						// Writes the field directly; going through IdProposta would throw, because
						// the reference now counts as assigned.
						this._IdProposta = value.Id;
					}
					else
					{
						// The key column is NOT NULL, so clearing Proposta leaves 0 in IdProposta
						// rather than null.
						this._IdProposta = default(int);
					}
					// Only one changing/changed pair fires, and it is named for the association,
					// so no PropertyChanged event is raised for IdProposta even though it changed.
					this.SendPropertyChanged("Proposta");
				}
			}
		}

        /// <summary>
        /// Many-to-one link: IdTipoDeAnimal joins the type's Id, and the type keeps every linked
        /// row in its CedulaDoProdutorRurals collection.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "TipoDeAnimalDaCedulaDoProdutorRural_CedulaDoProdutorRural", Storage = "_TipoDeAnimalDaCedulaDoProdutorRural", ThisKey = "IdTipoDeAnimal", OtherKey = "Id", IsForeignKey = true)]
        public TipoDeAnimalDaCedulaDoProdutorRural TipoDeAnimalDaCedulaDoProdutorRural
        {
            get
            {
                return this._TipoDeAnimalDaCedulaDoProdutorRural.Entity;
            }
            set
            {
                TipoDeAnimalDaCedulaDoProdutorRural previousValue = this._TipoDeAnimalDaCedulaDoProdutorRural.Entity;
                // Also proceeds when the reference has never been loaded or assigned, which marks
                // it assigned even when the value is unchanged.
                if (((previousValue != value)
                            || (this._TipoDeAnimalDaCedulaDoProdutorRural.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TipoDeAnimalDaCedulaDoProdutorRural.Entity = null;
                        // Removes this row from the old type's collection so that it does not stay
                        // listed under two types.
                        previousValue.CedulaDoProdutorRurals.Remove(this);
                    }
                    this._TipoDeAnimalDaCedulaDoProdutorRural.Entity = value;
                    if ((value != null))
                    {
                        // Adds this row to the new type's collection, then copies its Id into the
                        // key field, bypassing the guarded IdTipoDeAnimal setter.
                        value.CedulaDoProdutorRurals.Add(this);
                        this._IdTipoDeAnimal = value.Id;
                    }
                    else
                    {
                        // default(Nullable<int>) is null, so unlinking stores NULL in the column,
                        // unlike Proposta, which falls back to 0.
                        this._IdTipoDeAnimal = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TipoDeAnimalDaCedulaDoProdutorRural");
                }
            }
        }

        /// <summary>
        /// Same many-to-one pattern as the animal type, joined through IdTipoDeCultura.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "TipoDeCulturaDaCedulaDoProdutorRural_CedulaDoProdutorRural", Storage = "_TipoDeCulturaDaCedulaDoProdutorRural", ThisKey = "IdTipoDeCultura", OtherKey = "Id", IsForeignKey = true)]
        public TipoDeCulturaDaCedulaDoProdutorRural TipoDeCulturaDaCedulaDoProdutorRural
        {
            get
            {
                return this._TipoDeCulturaDaCedulaDoProdutorRural.Entity;
            }
            set
            {
                TipoDeCulturaDaCedulaDoProdutorRural previousValue = this._TipoDeCulturaDaCedulaDoProdutorRural.Entity;
                if (((previousValue != value)
                            || (this._TipoDeCulturaDaCedulaDoProdutorRural.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TipoDeCulturaDaCedulaDoProdutorRural.Entity = null;
                        // Removes this row from the previous culture type's collection before the
                        // new link is made.
                        previousValue.CedulaDoProdutorRurals.Remove(this);
                    }
                    this._TipoDeCulturaDaCedulaDoProdutorRural.Entity = value;
                    if ((value != null))
                    {
                        value.CedulaDoProdutorRurals.Add(this);
                        // Copies the new type's Id straight into the field, skipping the setter
                        // guard that would otherwise throw.
                        this._IdTipoDeCultura = value.Id;
                    }
                    else
                    {
                        // Unlinking clears the culture key to null.
                        this._IdTipoDeCultura = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TipoDeCulturaDaCedulaDoProdutorRural");
                }
            }
        }

        /// <summary>
        /// PropertyChanging is raised before any mapped property or association changes, always
        /// with the empty-name arguments.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised by every setter before its write. Being virtual, a subclass can override it to
        /// intercept each change.
        /// </summary>
        protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this allocates new arguments carrying the property name, for
		/// example "AreaTotal" or "Proposta".
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591

/*
 * Maps a link row of dbo.TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal that pairs one culture
 * type with one animal type, with the two foreign keys together forming the primary key. Each key
 * has a raw int property and an entity reference, and each reference setter writes its matching
 * key field. Once a reference is loaded or assigned, its key can change only through that
 * reference. Assigning a reference removes this row from the old parent's collection and adds it
 * to the new one, which ties it into the callbacks of TipoDeCulturaDaCedulaDoProdutorRural.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal")]
	public partial class TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Neither key part is database-generated, so each holds whatever was assigned (0 on a new
		/// object), and an insert writes that value. A row with keys 3 and 8 is distinct from one
		/// with keys 3 and 9.
		/// </summary>
		private int _IdTipoDeCultura;
		
		private int _IdTipoDeAnimal;
		
		private EntityRef<TipoDeAnimalDaCedulaDoProdutorRural> _TipoDeAnimalDaCedulaDoProdutorRural;
		
		private EntityRef<TipoDeCulturaDaCedulaDoProdutorRural> _TipoDeCulturaDaCedulaDoProdutorRural;

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		public TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal()
		{
			this._TipoDeAnimalDaCedulaDoProdutorRural = default(EntityRef<TipoDeAnimalDaCedulaDoProdutorRural>);
			this._TipoDeCulturaDaCedulaDoProdutorRural = default(EntityRef<TipoDeCulturaDaCedulaDoProdutorRural>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoDeCultura", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdTipoDeCultura
		{
			get
			{
				return this._IdTipoDeCultura;
			}
			set
			{
				if ((this._IdTipoDeCultura != value))
				{
					// If the culture entity is already loaded or assigned, the raw key can no
					// longer change, and the exception comes before any hook runs.
					if (this._TipoDeCulturaDaCedulaDoProdutorRural.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTipoDeCulturaChanging(value);
					this.SendPropertyChanging();
					this._IdTipoDeCultura = value;
					this.SendPropertyChanged("IdTipoDeCultura");
					this.OnIdTipoDeCulturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoDeAnimal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdTipoDeAnimal
		{
			get
			{
				return this._IdTipoDeAnimal;
			}
			set
			{
				if ((this._IdTipoDeAnimal != value))
				{
					// This guard checks only the animal reference, so a loaded culture does not
					// block changing IdTipoDeAnimal.
					if (this._TipoDeAnimalDaCedulaDoProdutorRural.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTipoDeAnimalChanging(value);
					this.SendPropertyChanging();
					this._IdTipoDeAnimal = value;
					this.SendPropertyChanged("IdTipoDeAnimal");
					this.OnIdTipoDeAnimalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeAnimalDaCedulaDoProdutorRural_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal", Storage="_TipoDeAnimalDaCedulaDoProdutorRural", ThisKey="IdTipoDeAnimal", OtherKey="Id", IsForeignKey=true)]
		public TipoDeAnimalDaCedulaDoProdutorRural TipoDeAnimalDaCedulaDoProdutorRural
		{
			get
			{
				return this._TipoDeAnimalDaCedulaDoProdutorRural.Entity;
			}
			set
			{
				TipoDeAnimalDaCedulaDoProdutorRural previousValue = this._TipoDeAnimalDaCedulaDoProdutorRural.Entity;
				if (((previousValue != value) 
							|| (this._TipoDeAnimalDaCedulaDoProdutorRural.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoDeAnimalDaCedulaDoProdutorRural.Entity = null;
						previousValue.TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals.Remove(this);
					}
					this._TipoDeAnimalDaCedulaDoProdutorRural.Entity = value;
					if ((value != null))
					{
						// value.Id is copied after the Add, so an animal with Id 8 sets
						// _IdTipoDeAnimal to 8.
						value.TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals.Add(this);
						this._IdTipoDeAnimal = value.Id;
					}
					else
					{
						// Clearing the reference sets this key part to 0 rather than null, because
						// the column is a non-null Int.
						this._IdTipoDeAnimal = default(int);
					}
					this.SendPropertyChanged("TipoDeAnimalDaCedulaDoProdutorRural");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeCulturaDaCedulaDoProdutorRural_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal", Storage="_TipoDeCulturaDaCedulaDoProdutorRural", ThisKey="IdTipoDeCultura", OtherKey="Id", IsForeignKey=true)]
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
						// The reference is cleared first because Remove on the old culture's set
						// calls detach_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals, which
						// assigns null back through this setter. At that point previousValue is
						// already null and the reference counts as assigned, so the nested call
						// stops.
						this._TipoDeCulturaDaCedulaDoProdutorRural.Entity = null;
						previousValue.TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals.Remove(this);
					}
					this._TipoDeCulturaDaCedulaDoProdutorRural.Entity = value;
					if ((value != null))
					{
						// Add calls attach_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals,
						// which assigns this same culture back here; since it is already held, the
						// nested call is a no-op. After that, a culture with Id 3 sets
						// _IdTipoDeCultura to 3.
						value.TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals.Add(this);
						this._IdTipoDeCultura = value.Id;
					}
					else
					{
						this._IdTipoDeCultura = default(int);
					}
					this.SendPropertyChanged("TipoDeCulturaDaCedulaDoProdutorRural");
				}
			}
		}

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		partial void OnCreated();
		partial void OnIdTipoDeCulturaChanging(int value);
		partial void OnIdTipoDeCulturaChanged();
		partial void OnIdTipoDeAnimalChanging(int value);
		partial void OnIdTipoDeAnimalChanged();
	}
}
#pragma warning restore 1591

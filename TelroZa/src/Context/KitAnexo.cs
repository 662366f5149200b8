/*
 * Maps rows of dbo.KitAnexo, each linking one Anexo to one Kit through the IdAnexo and IdKit keys.
 * Setters raise PropertyChanging and PropertyChanged only when the value really changes. Each
 * reference setter detaches this row from the old parent's KitAnexos collection and attaches it to
 * the new one. It then copies the parent's key into the matching field, so both sides and the key
 * stay in agreement.
 */
namespace TelroZa.Context
{
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KitAnexo")]
	public class KitAnexo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdKit;
		
		private int _IdAnexo;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<Kit> _Kit;

		public KitAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._Kit = default(EntityRef<Kit>);
		}

		/// <summary>
		/// This is an identity column. The database assigns Id on insert and AutoSync.OnInsert
		/// reads it back into _Id, so a new object keeps its default Id until it is submitted,
		/// unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdKit", DbType="Int NOT NULL")]
		public int IdKit
		{
			get
			{
				return this._IdKit;
			}
			set
			{
				if ((this._IdKit != value))
				{
					// Throws once the Kit reference is loaded or assigned, since a new raw key
					// would disagree with it. Change Kit instead.
					if (this._Kit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdKit = value;
					this.SendPropertyChanged("IdKit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int NOT NULL")]
		public int IdAnexo
		{
			get
			{
				return this._IdAnexo;
			}
			set
			{
				if ((this._IdAnexo != value))
				{
					if (this._Anexo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_KitAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo.Entity;
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old Anexo's collection is touched.
						// If that removal calls back into this setter with null, the guard finds
						// no change and the chain stops.
						this._Anexo.Entity = null;
						previousValue.KitAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.KitAnexos.Add(this);
						// Example: assigning an Anexo whose Id is 7 adds this row to its KitAnexos
						// and sets _IdAnexo to 7. It does this without passing through IdAnexo,
						// whose setter would now throw.
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Kit_KitAnexo", Storage="_Kit", ThisKey="IdKit", OtherKey="IdProposta", IsForeignKey=true)]
		public Kit Kit
		{
			get
			{
				return this._Kit.Entity;
			}
			set
			{
				Kit previousValue = this._Kit.Entity;
				if (((previousValue != value) 
							|| (this._Kit.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Kit.Entity = null;
						previousValue.KitAnexos.Remove(this);
					}
					this._Kit.Entity = value;
					if ((value != null))
					{
						value.KitAnexos.Add(this);
						// The Kit side is matched on the Kit's IdProposta, as the association's
						// OtherKey states, not on an Id column.
						this._IdKit = value.IdProposta;
					}
					else
					{
						this._IdKit = default(int);
					}
					this.SendPropertyChanged("Kit");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
	}
}

/*
 * Maps dbo.RevendaAnexo, the link row that joins one Revenda to one Anexo through two required
 * keys. Each key is paired with a reference whose setter keeps the key, the reference and the
 * parent's RevendaAnexos collection in agreement. Setters raise PropertyChanging and
 * PropertyChanged around each write. SetIdAnexo sets the Anexo key while bypassing the guarded
 * IdAnexo setter.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;
using TelroZa.Context.Interfaces;

namespace TelroZa.Context
{
	[Table(Name="dbo.RevendaAnexo")]
	public class RevendaAnexo : INotifyPropertyChanging, IAssociacaoAnexo, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name, reused for every PropertyChanging
		/// raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdRevenda;
		
		private int _IdAnexo;
		
		private EntityRef<Revenda> _Revenda;
		
		private EntityRef<Anexo> _Anexo;

        /// <summary>
        /// Resets _Anexo to an empty EntityRef and writes the key directly, raising no change
        /// events. This works even after Anexo was loaded, when the IdAnexo setter would throw.
        /// </summary>
        public void SetIdAnexo(int id)
        {
            _Anexo = new EntityRef<Anexo>();
            _IdAnexo = id;
        }
    public RevendaAnexo()
		{
			this._Revenda = default(EntityRef<Revenda>);
			this._Anexo = default(EntityRef<Anexo>);
		}
		
		/// <summary>
		/// Database-generated key, read back into Id after insert. UpdateCheck.Never keeps it and
		/// the other columns out of concurrency checks.
		/// </summary>
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_IdRevenda", DbType="Int NOT NULL")]
		public int IdRevenda
		{
			get
			{
				return this._IdRevenda;
			}
			set
			{
				if ((this._IdRevenda != value))
				{
					// Changing the key while Revenda is loaded or assigned throws; move the link
					// through the Revenda property instead.
					if (this._Revenda.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdRevenda = value;
					this.SendPropertyChanged("IdRevenda");
				}
			}
		}
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int NOT NULL")]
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
		
		[Association(Name="Revenda_RevendaAnexo", Storage="_Revenda", ThisKey="IdRevenda", OtherKey="Id", IsForeignKey=true)]
		public Revenda Revenda
		{
			get
			{
				return this._Revenda.Entity;
			}
			set
			{
				Revenda previousValue = this._Revenda.Entity;
				// Proceeds when the target differs or the reference was never loaded or assigned.
				if (((previousValue != value) 
							|| (this._Revenda.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Emptying the reference first stops a loop. When moving from r1 to r2,
						// r1.RevendaAnexos.Remove runs detach_RevendaAnexos, which sets this
						// Revenda to null. That nested call sees null already stored on an
						// assigned reference, so it does nothing.
						this._Revenda.Entity = null;
						previousValue.RevendaAnexos.Remove(this);
					}
					this._Revenda.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent runs its attach_RevendaAnexos, which assigns
						// this same Revenda again. The stored entity already equals it, so the
						// nested call changes nothing, and IdRevenda is then copied from value.Id.
						value.RevendaAnexos.Add(this);
						this._IdRevenda = value.Id;
					}
					else
					{
						this._IdRevenda = default(int);
					}
					this.SendPropertyChanged("Revenda");
				}
			}
		}
		
		[Association(Name="Anexo_RevendaAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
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
						this._Anexo.Entity = null;
						previousValue.RevendaAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.RevendaAnexos.Add(this);
						this._IdAnexo = value.Id;
					}
					else
					{
						// Clearing Anexo leaves IdAnexo at 0, the int default for this NOT NULL
						// key.
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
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

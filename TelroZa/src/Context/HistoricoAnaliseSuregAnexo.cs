/*
 * Maps each row of dbo.HistoricoAnaliseSuregAnexo to an object for LINQ to SQL. The row links one
 * Anexo to one HistoricoAnaliseSureg and carries a status with optional reason and justification
 * text. Property setters compare first and then wrap the write in PropertyChanging and
 * PropertyChanged notifications. The IdAnexo and IdHistoricoAnaliseSureg keys lock once their
 * references are loaded or assigned. The two reference setters then take over, writing the key and
 * moving this row between the parents' HistoricoAnaliseSuregAnexos collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoAnaliseSuregAnexo")]
	public class HistoricoAnaliseSuregAnexo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdHistoricoAnaliseSureg;
		
		private int _IdAnexo;
		
		private int _Status;
		
		private string _Motivo;
		
		private string _Justificativa;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<HistoricoAnaliseSureg> _HistoricoAnaliseSureg;
		
		/// <summary>
		/// Both references begin with no entity and no load or assignment, so the key setters do
		/// not throw yet.
		/// </summary>
		public HistoricoAnaliseSuregAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._HistoricoAnaliseSureg = default(EntityRef<HistoricoAnaliseSureg>);
		}
		
		/// <summary>
		/// The key is filled in by the database as an identity and read back after insert. Setting
		/// it by hand still raises change events like any other column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdHistoricoAnaliseSureg", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdHistoricoAnaliseSureg
		{
			get
			{
				return this._IdHistoricoAnaliseSureg;
			}
			set
			{
				if ((this._IdHistoricoAnaliseSureg != value))
				{
					// A loaded or assigned HistoricoAnaliseSureg locks this key. A different value
					// throws, while the same value passes silently because of the inequality test.
					if (this._HistoricoAnaliseSureg.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdHistoricoAnaliseSureg = value;
					this.SendPropertyChanged("IdHistoricoAnaliseSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAnexo", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// The same rule holds for IdAnexo while the Anexo reference is loaded or
					// assigned.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		/// <summary>
		/// Unlike the other columns, this VarChar(MAX) column has no NOT NULL and no
		/// CanBeNull=false, so null is a valid stored value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Motivo", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Motivo
		{
			get
			{
				return this._Motivo;
			}
			set
			{
				// Null is compared like any string. Replacing null with null does nothing, while
				// replacing null with empty text raises both events.
				if ((this._Motivo != value))
				{
					this.SendPropertyChanging();
					this._Motivo = value;
					this.SendPropertyChanged("Motivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Justificativa", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Justificativa
		{
			get
			{
				return this._Justificativa;
			}
			set
			{
				if ((this._Justificativa != value))
				{
					this.SendPropertyChanging();
					this._Justificativa = value;
					this.SendPropertyChanged("Justificativa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_HistoricoAnaliseSuregAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo.Entity;
				// The update runs when the Anexo differs or when the reference has never been
				// loaded or assigned.
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The stored entity is nulled before the old Anexo's list drops this row,
						// so a re-entrant null assignment from that removal finds nothing to undo.
						this._Anexo.Entity = null;
						previousValue.HistoricoAnaliseSuregAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseSuregAnexos.Add(this);
						// The key is taken from the Anexo's Id and written straight to the field,
						// since IdAnexo's setter would throw now that the reference is assigned.
						// For example, an Anexo with Id 9 sets IdAnexo to 9.
						this._IdAnexo = value.Id;
					}
					else
					{
						// Assigning null detaches the row and leaves IdAnexo at 0.
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseSureg_HistoricoAnaliseSuregAnexo", Storage="_HistoricoAnaliseSureg", ThisKey="IdHistoricoAnaliseSureg", OtherKey="Id", IsForeignKey=true)]
		public HistoricoAnaliseSureg HistoricoAnaliseSureg
		{
			get
			{
				return this._HistoricoAnaliseSureg.Entity;
			}
			set
			{
				HistoricoAnaliseSureg previousValue = this._HistoricoAnaliseSureg.Entity;
				if (((previousValue != value) 
							|| (this._HistoricoAnaliseSureg.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HistoricoAnaliseSureg.Entity = null;
						previousValue.HistoricoAnaliseSuregAnexos.Remove(this);
					}
					this._HistoricoAnaliseSureg.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseSuregAnexos.Add(this);
						// This follows the same pattern: the key mirrors the assigned
						// HistoricoAnaliseSureg's Id, or becomes 0 when the reference is cleared.
						this._IdHistoricoAnaliseSureg = value.Id;
					}
					else
					{
						this._IdHistoricoAnaliseSureg = default(int);
					}
					this.SendPropertyChanged("HistoricoAnaliseSureg");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// All listeners receive the shared empty-name args, so they learn that something will
		/// change but not which property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A fresh args object names the changed property. Without a handler attached, the call is
		/// a no-op.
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

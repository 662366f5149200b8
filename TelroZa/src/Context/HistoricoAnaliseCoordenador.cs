/*
 * Maps each row of dbo.HistoricoAnaliseCoordenador to an object for LINQ to SQL. The row holds
 * version, creation date, observation text and return date columns, plus three foreign keys paired
 * with references to an AnaliseCoordenador, a Colaborador and a HistoricoAnaliseSureg. Setters
 * raise PropertyChanging before a write and PropertyChanged after, and only when the new value
 * differs. Each key setter refuses changes once its reference is loaded or assigned. Each
 * reference setter writes the key itself and keeps the matching HistoricoAnaliseCoordenadors
 * collection on both the old and new parent in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoAnaliseCoordenador")]
	public class HistoricoAnaliseCoordenador : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This one changing-args instance, with an empty name, is shared by all objects of this
		/// class for every PropertyChanging call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnaliseCoordenador;
		
		private int _Versao;
		
		private int _IdColaborador;
		
		private System.DateTime _DataCriacao;
		
		private string _Observacao;
		
		private System.DateTime _DataDevolvidoSureg;
		
		private int _IdHistoricoAnaliseSureg;
		
		private EntityRef<AnaliseCoordenador> _AnaliseCoordenador;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<HistoricoAnaliseSureg> _HistoricoAnaliseSureg;
		
		/// <summary>
		/// All three references start unloaded and unassigned. Until that changes, the key
		/// properties can be set freely, for example when building a new row by ids alone.
		/// </summary>
		public HistoricoAnaliseCoordenador()
		{
			this._AnaliseCoordenador = default(EntityRef<AnaliseCoordenador>);
			this._Colaborador = default(EntityRef<Colaborador>);
			this._HistoricoAnaliseSureg = default(EntityRef<HistoricoAnaliseSureg>);
		}
		
		/// <summary>
		/// The identity value comes from the database and is copied back into _Id after insert,
		/// because of AutoSync.OnInsert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAnaliseCoordenador", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdAnaliseCoordenador
		{
			get
			{
				return this._IdAnaliseCoordenador;
			}
			set
			{
				if ((this._IdAnaliseCoordenador != value))
				{
					// Once AnaliseCoordenador is loaded or assigned, a different
					// IdAnaliseCoordenador throws ForeignKeyReferenceAlreadyHasValueException. The
					// key then moves only through the reference setter below.
					if (this._AnaliseCoordenador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnaliseCoordenador = value;
					this.SendPropertyChanged("IdAnaliseCoordenador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Versao", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Versao
		{
			get
			{
				return this._Versao;
			}
			set
			{
				if ((this._Versao != value))
				{
					this.SendPropertyChanging();
					this._Versao = value;
					this.SendPropertyChanged("Versao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaborador", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdColaborador
		{
			get
			{
				return this._IdColaborador;
			}
			set
			{
				if ((this._IdColaborador != value))
				{
					// The same rule applies to the Colaborador reference. The key is writable only
					// while no Colaborador has been loaded or assigned.
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaborador = value;
					this.SendPropertyChanged("IdColaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataCriacao", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataCriacao
		{
			get
			{
				return this._DataCriacao;
			}
			set
			{
				if ((this._DataCriacao != value))
				{
					this.SendPropertyChanging();
					this._DataCriacao = value;
					this.SendPropertyChanged("DataCriacao");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as required for LINQ to SQL, but the setter itself
		/// accepts null without a check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Observacao", DbType="VarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Observacao
		{
			get
			{
				return this._Observacao;
			}
			set
			{
				// String inequality compares contents, so assigning equal text held in a different
				// string instance raises no events.
				if ((this._Observacao != value))
				{
					this.SendPropertyChanging();
					this._Observacao = value;
					this.SendPropertyChanged("Observacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDevolvidoSureg", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataDevolvidoSureg
		{
			get
			{
				return this._DataDevolvidoSureg;
			}
			set
			{
				if ((this._DataDevolvidoSureg != value))
				{
					this.SendPropertyChanging();
					this._DataDevolvidoSureg = value;
					this.SendPropertyChanged("DataDevolvidoSureg");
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
					// Once the HistoricoAnaliseSureg reference is loaded or assigned, this key can
					// only change by assigning that reference.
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
		
		/// <summary>
		/// The join matches IdAnaliseCoordenador against the IdAnaliseSureg member of
		/// AnaliseCoordenador, not an Id member. Any query or assignment through this reference
		/// relies on that pairing.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseCoordenador_HistoricoAnaliseCoordenador", Storage="_AnaliseCoordenador", ThisKey="IdAnaliseCoordenador", OtherKey="IdAnaliseSureg", IsForeignKey=true)]
		public AnaliseCoordenador AnaliseCoordenador
		{
			get
			{
				return this._AnaliseCoordenador.Entity;
			}
			set
			{
				AnaliseCoordenador previousValue = this._AnaliseCoordenador.Entity;
				if (((previousValue != value) 
							|| (this._AnaliseCoordenador.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the stored entity before removing this row from the old
						// parent's list means a call back into this setter from that removal sees
						// the same value and does nothing.
						this._AnaliseCoordenador.Entity = null;
						previousValue.HistoricoAnaliseCoordenadors.Remove(this);
					}
					this._AnaliseCoordenador.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseCoordenadors.Add(this);
						// The key is copied from IdAnaliseSureg to match OtherKey. For example, an
						// AnaliseCoordenador with IdAnaliseSureg 12 leaves IdAnaliseCoordenador at
						// 12. The field is written directly because the property setter would now
						// throw.
						this._IdAnaliseCoordenador = value.IdAnaliseSureg;
					}
					else
					{
						this._IdAnaliseCoordenador = default(int);
					}
					this.SendPropertyChanged("AnaliseCoordenador");
				}
			}
		}
		
		/// <summary>
		/// The Colaborador is matched on its IdUsuario member, so IdColaborador holds that value
		/// rather than a separate colaborador id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoAnaliseCoordenador", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador
		{
			get
			{
				return this._Colaborador.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador.Entity = null;
						previousValue.HistoricoAnaliseCoordenadors.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseCoordenadors.Add(this);
						// For example, a Colaborador whose IdUsuario is 3 sets IdColaborador to 3.
						// Assigning null instead drops the key to 0.
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						this._IdColaborador = default(int);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseSureg_HistoricoAnaliseCoordenador", Storage="_HistoricoAnaliseSureg", ThisKey="IdHistoricoAnaliseSureg", OtherKey="Id", IsForeignKey=true)]
		public HistoricoAnaliseSureg HistoricoAnaliseSureg
		{
			get
			{
				return this._HistoricoAnaliseSureg.Entity;
			}
			set
			{
				HistoricoAnaliseSureg previousValue = this._HistoricoAnaliseSureg.Entity;
				// The block is entered when the value changes or when nothing was ever loaded or
				// assigned. A first assignment of the same value therefore still fires events and
				// fixes the key.
				if (((previousValue != value) 
							|| (this._HistoricoAnaliseSureg.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HistoricoAnaliseSureg.Entity = null;
						previousValue.HistoricoAnaliseCoordenadors.Remove(this);
					}
					this._HistoricoAnaliseSureg.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's HistoricoAnaliseCoordenadors collection keeps
						// both sides of the relationship consistent in memory before anything is
						// saved.
						value.HistoricoAnaliseCoordenadors.Add(this);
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
		/// The change is announced before the write, so a tracker attached to this event can
		/// capture the original field values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// The name passed here is the property name that changed, including "AnaliseCoordenador",
		/// "Colaborador" or "HistoricoAnaliseSureg" for reference changes.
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

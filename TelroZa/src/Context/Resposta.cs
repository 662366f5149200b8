/*
 * Maps one row of dbo.Resposta for LINQ to SQL: a text Descricao and two required foreign keys,
 * IdCampo and IdAnexo, each paired with a reference to a Campo or an Anexo. Every setter compares
 * the new value, raises PropertyChanging, writes the field and then raises PropertyChanged, which
 * is how a tracking context sees edits. The Anexo and Campo setters keep both ends linked. They
 * move this object between the old and new parent's Respostas collection and copy the parent's Id
 * into the key field. The scalar key setters refuse a change once the matching reference is loaded
 * or assigned.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;

namespace TelroZa.Context
{
	[Table(Name="dbo.Resposta")]
	public class Resposta : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is reused for every PropertyChanging raise, so no args object is allocated
		/// per call and listeners are never told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdCampo;
		
		private int _IdAnexo;
		
		private string _Descricao;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<Campo> _Campo;

        /// <summary>
        /// Replaces _Anexo with an empty EntityRef that reports no loaded or assigned value, then
        /// writes the key field directly. This bypasses the IdAnexo setter, which throws once Anexo
        /// is loaded, and raises no change events. Anexo reads as null until something assigns it.
        /// </summary>
        public void SetIdAnexo(int id)
        {
            _Anexo = new EntityRef<Anexo>();
            _IdAnexo = id;
        }
    public Resposta()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._Campo = default(EntityRef<Campo>);
		}
		
		/// <summary>
		/// UpdateCheck.Never, used on every column here, keeps these values out of the UPDATE's
		/// WHERE clause, so concurrent edits go undetected. The IDENTITY key is generated by the
		/// database and read back into Id after insert.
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
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_IdCampo", DbType="Int NOT NULL")]
		public int IdCampo
		{
			get
			{
				return this._IdCampo;
			}
			set
			{
				if ((this._IdCampo != value))
				{
					// A key change is refused while Campo holds a loaded or assigned entity, so
					// the number and the reference cannot disagree. Setting the value it already
					// has returns before this check.
					if (this._Campo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCampo = value;
					this.SendPropertyChanged("IdCampo");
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
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Descricao", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Descricao
		{
			get
			{
				return this._Descricao;
			}
			set
			{
				if ((this._Descricao != value))
				{
					this.SendPropertyChanging();
					this._Descricao = value;
					this.SendPropertyChanged("Descricao");
				}
			}
		}

		[Association(Name="Anexo_Resposta", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo.Entity;
				// Proceeds when the target differs or the reference was never loaded or assigned,
				// so even a first assignment of null marks the reference assigned and sets the key
				// to 0.
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before this object leaves the old parent's
						// Respostas, so a callback from that collection which sets Anexo back to
						// null finds nothing left to change.
						this._Anexo.Entity = null;
						previousValue.Respostas.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.Respostas.Add(this);
						this._IdAnexo = value.Id;
					}
					else
					{
						// With no Anexo the key falls back to 0, the int default, because the
						// column is NOT NULL.
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		[Association(Name="Campo_Resposta", Storage="_Campo", ThisKey="IdCampo", OtherKey="Id", IsForeignKey=true)]
		public Campo Campo
		{
			get
			{
				return this._Campo.Entity;
			}
			set
			{
				Campo previousValue = this._Campo.Entity;
				if (((previousValue != value) 
							|| (this._Campo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Campo.Entity = null;
						previousValue.Respostas.Remove(this);
					}
					this._Campo.Entity = value;
					if ((value != null))
					{
						value.Respostas.Add(this);
						// Copies the Campo's Id as it stands at assignment time; for a Campo not
						// yet inserted that value is still 0.
						this._IdCampo = value.Id;
					}
					else
					{
						this._IdCampo = default(int);
					}
					this.SendPropertyChanged("Campo");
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

/*
 * Maps rows of dbo.MatriculaSuprimida, each tying one Matricula to one TecnicoAgronomo by two
 * integer keys. Each key field and its EntityRef reference form a link, and the two links are
 * handled identically. The reference setter moves this row between the parents'
 * MatriculaSuprimidas collections and copies the parent's key. The key setter works only until the
 * matching reference has been loaded or assigned. Every change passes through SendPropertyChanging
 * before the field is written and through SendPropertyChanged after.
 */
namespace TelroZa.Context
{
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MatriculaSuprimida")]
	public class MatriculaSuprimida : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdMatricula;
		
		private int _IdTecnicoAgronomo;
		
		private EntityRef<Matricula> _Matricula;
		
		private EntityRef<TecnicoAgronomo> _TecnicoAgronomo;

		public MatriculaSuprimida()
		{
			// Default EntityRef values start empty and unassigned, so IdMatricula and
			// IdTecnicoAgronomo can be set freely until either reference is touched.
			this._Matricula = default(EntityRef<Matricula>);
			this._TecnicoAgronomo = default(EntityRef<TecnicoAgronomo>);
		}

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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdMatricula", DbType="Int NOT NULL")]
		public int IdMatricula
		{
			get
			{
				return this._IdMatricula;
			}
			set
			{
				if ((this._IdMatricula != value))
				{
					// Example: after Matricula is set to an object with Id 5, setting IdMatricula
					// to 6 throws ForeignKeyReferenceAlreadyHasValueException. Setting it to 5
					// does nothing, because the value is unchanged.
					if (this._Matricula.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMatricula = value;
					this.SendPropertyChanged("IdMatricula");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTecnicoAgronomo", DbType="Int NOT NULL")]
		public int IdTecnicoAgronomo
		{
			get
			{
				return this._IdTecnicoAgronomo;
			}
			set
			{
				if ((this._IdTecnicoAgronomo != value))
				{
					if (this._TecnicoAgronomo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTecnicoAgronomo = value;
					this.SendPropertyChanged("IdTecnicoAgronomo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Matricula_MatriculaSuprimida", Storage="_Matricula", ThisKey="IdMatricula", OtherKey="Id", IsForeignKey=true)]
		public Matricula Matricula
		{
			get
			{
				return this._Matricula.Entity;
			}
			set
			{
				Matricula previousValue = this._Matricula.Entity;
				// Once the reference is assigned, assigning the same Matricula again does nothing.
				// Only a first assignment runs the body when the value is unchanged.
				if (((previousValue != value) 
							|| (this._Matricula.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matricula.Entity = null;
						previousValue.MatriculaSuprimidas.Remove(this);
					}
					this._Matricula.Entity = value;
					if ((value != null))
					{
						value.MatriculaSuprimidas.Add(this);
						this._IdMatricula = value.Id;
					}
					else
					{
						// Assigning null leaves _IdMatricula at 0, not at the former parent's key.
						this._IdMatricula = default(int);
					}
					this.SendPropertyChanged("Matricula");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TecnicoAgronomo_MatriculaSuprimida", Storage="_TecnicoAgronomo", ThisKey="IdTecnicoAgronomo", OtherKey="IdUsuario", IsForeignKey=true)]
		public TecnicoAgronomo TecnicoAgronomo
		{
			get
			{
				return this._TecnicoAgronomo.Entity;
			}
			set
			{
				TecnicoAgronomo previousValue = this._TecnicoAgronomo.Entity;
				// The technician link matches IdTecnicoAgronomo against the parent's IdUsuario,
				// not an Id column.
				if (((previousValue != value) 
							|| (this._TecnicoAgronomo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TecnicoAgronomo.Entity = null;
						// The old parent's collection is updated after the reference is cleared,
						// so any callback into this setter finds nothing left to change.
						previousValue.MatriculaSuprimidas.Remove(this);
					}
					this._TecnicoAgronomo.Entity = value;
					if ((value != null))
					{
						value.MatriculaSuprimidas.Add(this);
						this._IdTecnicoAgronomo = value.IdUsuario;
					}
					else
					{
						this._IdTecnicoAgronomo = default(int);
					}
					this.SendPropertyChanged("TecnicoAgronomo");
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

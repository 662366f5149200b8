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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnexoDaMatricula")]
	public class AnexoDaMatricula : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnexo;
		
		private int _IdMatricula;
		
		private int _TipoDeAnexoNecessario;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<Matricula> _Matricula;
		
		public AnexoDaMatricula()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._Matricula = default(EntityRef<Matricula>);
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnexoDaMatricula", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.AnexosDaMatricula.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.AnexosDaMatricula.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Matricula_AnexoDaMatricula", Storage="_Matricula", ThisKey="IdMatricula", OtherKey="Id", IsForeignKey=true)]
		public Matricula Matricula
		{
			get
			{
				return this._Matricula.Entity;
			}
			set
			{
				Matricula previousValue = this._Matricula.Entity;
				if (((previousValue != value) 
							|| (this._Matricula.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matricula.Entity = null;
						previousValue.AnexosDaMatricula.Remove(this);
					}
					this._Matricula.Entity = value;
					if ((value != null))
					{
						value.AnexosDaMatricula.Add(this);
						this._IdMatricula = value.Id;
					}
					else
					{
						this._IdMatricula = default(int);
					}
					this.SendPropertyChanged("Matricula");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAnexo", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMatricula", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoDeAnexoNecessario", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int TipoDeAnexoNecessario
		{
			get
			{
				return this._TipoDeAnexoNecessario;
			}
			set
			{
				if ((this._TipoDeAnexoNecessario != value))
				{
					this.SendPropertyChanging();
					this._TipoDeAnexoNecessario = value;
					this.SendPropertyChanged("TipoDeAnexoNecessario");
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
#pragma warning restore 1591

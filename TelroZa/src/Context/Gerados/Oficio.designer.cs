namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Oficio")]
	public partial class Oficio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Descricao;
		
		private int _Comarca;
		
		private EntitySet<Matricula> _Matriculas;
		
		private EntityRef<Cidade> _Cidade;
		
		public Oficio()
		{
			this._Matriculas = new EntitySet<Matricula>(new Action<Matricula>(this.attach_Matriculas), new Action<Matricula>(this.detach_Matriculas));
			this._Cidade = default(EntityRef<Cidade>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Descricao", DbType="VarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Comarca", DbType="Int NOT NULL")]
		public int Comarca
		{
			get
			{
				return this._Comarca;
			}
			set
			{
				if ((this._Comarca != value))
				{
					if (this._Cidade.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Comarca = value;
					this.SendPropertyChanged("Comarca");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Oficio_Matricula", Storage="_Matriculas", ThisKey="Id", OtherKey="IdOficio")]
		public EntitySet<Matricula> Matriculas
		{
			get
			{
				return this._Matriculas;
			}
			set
			{
				this._Matriculas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_Oficio", Storage="_Cidade", ThisKey="Comarca", OtherKey="Id", IsForeignKey=true)]
		public Cidade Cidade
		{
			get
			{
				return this._Cidade.Entity;
			}
			set
			{
				Cidade previousValue = this._Cidade.Entity;
				if (((previousValue != value) 
							|| (this._Cidade.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Cidade.Entity = null;
						previousValue.Oficios.Remove(this);
					}
					this._Cidade.Entity = value;
					if ((value != null))
					{
						value.Oficios.Add(this);
						this._Comarca = value.Id;
					}
					else
					{
						this._Comarca = default(int);
					}
					this.SendPropertyChanged("Cidade");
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
		
		private void attach_Matriculas(Matricula entity)
		{
			this.SendPropertyChanging();
			entity.Oficio = this;
		}
		
		private void detach_Matriculas(Matricula entity)
		{
			this.SendPropertyChanging();
			entity.Oficio = null;
		}
	}
}

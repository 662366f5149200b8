namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Finalidade")]
	public partial class Finalidade : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdTipoEmprestimo;
		
		private string _Nome;
		
		private string _Codigo;
		
		private EntitySet<Proposta> _Propostas;
		
		private EntityRef<TipoEmprestimo> _TipoEmprestimo;
		
		public Finalidade()
		{
			this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));
			this._TipoEmprestimo = default(EntityRef<TipoEmprestimo>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoEmprestimo", DbType="Int NOT NULL")]
		public int IdTipoEmprestimo
		{
			get
			{
				return this._IdTipoEmprestimo;
			}
			set
			{
				if ((this._IdTipoEmprestimo != value))
				{
					if (this._TipoEmprestimo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoEmprestimo = value;
					this.SendPropertyChanged("IdTipoEmprestimo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(MAX)")]
		public string Nome
		{
			get
			{
				return this._Nome;
			}
			set
			{
				if ((this._Nome != value))
				{
					this.SendPropertyChanging();
					this._Nome = value;
					this.SendPropertyChanged("Nome");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Codigo", DbType="VarChar(MAX)")]
		public string Codigo
		{
			get
			{
				return this._Codigo;
			}
			set
			{
				if ((this._Codigo != value))
				{
					this.SendPropertyChanging();
					this._Codigo = value;
					this.SendPropertyChanged("Codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Finalidade_Proposta", Storage="_Propostas", ThisKey="Id", OtherKey="IdFinalidade")]
		public EntitySet<Proposta> Propostas
		{
			get
			{
				return this._Propostas;
			}
			set
			{
				this._Propostas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoEmprestimo_Finalidade", Storage="_TipoEmprestimo", ThisKey="IdTipoEmprestimo", OtherKey="Id", IsForeignKey=true)]
		public TipoEmprestimo TipoEmprestimo
		{
			get
			{
				return this._TipoEmprestimo.Entity;
			}
			set
			{
				TipoEmprestimo previousValue = this._TipoEmprestimo.Entity;
				if (((previousValue != value) 
							|| (this._TipoEmprestimo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoEmprestimo.Entity = null;
						previousValue.Finalidades.Remove(this);
					}
					this._TipoEmprestimo.Entity = value;
					if ((value != null))
					{
						value.Finalidades.Add(this);
						this._IdTipoEmprestimo = value.Id;
					}
					else
					{
						this._IdTipoEmprestimo = default(int);
					}
					this.SendPropertyChanged("TipoEmprestimo");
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
		
		private void attach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.Finalidade = this;
		}
		
		private void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.Finalidade = null;
		}
	}
}

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ParecerDoAnexoDoRecursoLiberado")]
	public class ParecerDoAnexoDoRecursoLiberado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnexo;
		
		private int _IdRecursoLiberado;
		
		private int _IdColaborador;
		
		private System.Nullable<int> _Status;
		
		private System.Nullable<decimal> _ValorDaComprovacao;
		
		private System.DateTime _Data;
		
		private string _Parecer;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<RecursoLiberado> _RecursoLiberado;
		
		public ParecerDoAnexoDoRecursoLiberado()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._Colaborador = default(EntityRef<Colaborador>);
			this._RecursoLiberado = default(EntityRef<RecursoLiberado>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdRecursoLiberado", DbType="Int NOT NULL")]
		public int IdRecursoLiberado
		{
			get
			{
				return this._IdRecursoLiberado;
			}
			set
			{
				if ((this._IdRecursoLiberado != value))
				{
					if (this._RecursoLiberado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdRecursoLiberado = value;
					this.SendPropertyChanged("IdRecursoLiberado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdColaborador", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Status", DbType="Int")]
		public System.Nullable<int> Status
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorDaComprovacao", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> ValorDaComprovacao
		{
			get
			{
				return this._ValorDaComprovacao;
			}
			set
			{
				if ((this._ValorDaComprovacao != value))
				{
					this.SendPropertyChanging();
					this._ValorDaComprovacao = value;
					this.SendPropertyChanged("ValorDaComprovacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Data", DbType="DateTime NOT NULL")]
		public System.DateTime Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Parecer", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Parecer
		{
			get
			{
				return this._Parecer;
			}
			set
			{
				if ((this._Parecer != value))
				{
					this.SendPropertyChanging();
					this._Parecer = value;
					this.SendPropertyChanged("Parecer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ParecerDoAnexoDoRecursoLiberado", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ParecerDoAnexoDoRecursoLiberados.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.ParecerDoAnexoDoRecursoLiberados.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ParecerDoAnexoDoRecursoLiberado", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.ParecerDoAnexoDoRecursoLiberados.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.ParecerDoAnexoDoRecursoLiberados.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RecursoLiberado_ParecerDoAnexoDoRecursoLiberado", Storage="_RecursoLiberado", ThisKey="IdRecursoLiberado", OtherKey="IdProposta", IsForeignKey=true)]
		public RecursoLiberado RecursoLiberado
		{
			get
			{
				return this._RecursoLiberado.Entity;
			}
			set
			{
				RecursoLiberado previousValue = this._RecursoLiberado.Entity;
				if (((previousValue != value) 
							|| (this._RecursoLiberado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RecursoLiberado.Entity = null;
						previousValue.ParecerDoAnexoDoRecursoLiberados.Remove(this);
					}
					this._RecursoLiberado.Entity = value;
					if ((value != null))
					{
						value.ParecerDoAnexoDoRecursoLiberados.Add(this);
						this._IdRecursoLiberado = value.IdProposta;
					}
					else
					{
						this._IdRecursoLiberado = default(int);
					}
					this.SendPropertyChanged("RecursoLiberado");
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

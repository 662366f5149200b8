namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UsuarioUnidadeAtendimento")]
	public partial class UsuarioUnidadeAtendimento : DraleVel.Models.IUsuarioUnidadeAtendimento, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdUsuario;
		
		private int _IdUnidadeAtendimento;
		
		private EntityRef<UnidadeAtendimento> _UnidadeAtendimento;
		
		private EntityRef<Usuario> _Usuario;
		
		public UsuarioUnidadeAtendimento()
		{
			this._UnidadeAtendimento = default(EntityRef<UnidadeAtendimento>);
			this._Usuario = default(EntityRef<Usuario>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuario", DbType="Int NOT NULL")]
		public int IdUsuario
		{
			get
			{
				return this._IdUsuario;
			}
			set
			{
				if ((this._IdUsuario != value))
				{
					if (this._Usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUsuario = value;
					this.SendPropertyChanged("IdUsuario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUnidadeAtendimento", DbType="Int NOT NULL")]
		public int IdUnidadeAtendimento
		{
			get
			{
				return this._IdUnidadeAtendimento;
			}
			set
			{
				if ((this._IdUnidadeAtendimento != value))
				{
					if (this._UnidadeAtendimento.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUnidadeAtendimento = value;
					this.SendPropertyChanged("IdUnidadeAtendimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnidadeAtendimento_UsuarioUnidadeAtendimento", Storage="_UnidadeAtendimento", ThisKey="IdUnidadeAtendimento", OtherKey="Id", IsForeignKey=true)]
		public UnidadeAtendimento UnidadeAtendimento
		{
			get
			{
				return this._UnidadeAtendimento.Entity;
			}
			set
			{
				UnidadeAtendimento previousValue = this._UnidadeAtendimento.Entity;
				if (((previousValue != value) 
							|| (this._UnidadeAtendimento.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UnidadeAtendimento.Entity = null;
						previousValue.UsuarioUnidadeAtendimentos.Remove(this);
					}
					this._UnidadeAtendimento.Entity = value;
					if ((value != null))
					{
						value.UsuarioUnidadeAtendimentos.Add(this);
						this._IdUnidadeAtendimento = value.Id;
					}
					else
					{
						this._IdUnidadeAtendimento = default(int);
					}
					this.SendPropertyChanged("UnidadeAtendimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_UsuarioUnidadeAtendimento", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
		public Usuario Usuario
		{
			get
			{
				return this._Usuario.Entity;
			}
			set
			{
				Usuario previousValue = this._Usuario.Entity;
				if (((previousValue != value) 
							|| (this._Usuario.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Usuario.Entity = null;
						previousValue.UsuarioUnidadeAtendimentos.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.UsuarioUnidadeAtendimentos.Add(this);
						this._IdUsuario = value.Id;
					}
					else
					{
						this._IdUsuario = default(int);
					}
					this.SendPropertyChanged("Usuario");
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

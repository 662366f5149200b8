namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Vendedor")]
	public partial class Vendedor : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdUsuario;
		
		private int _IdEmpresaDeRevenda;
		
		private bool _Administrador;
		
		private bool _Excluido;
		
		private EntitySet<Revenda> _Revendas;
		
		private EntityRef<EmpresaDeRevenda> _EmpresaDeRevenda;
		
		private EntityRef<Usuario> _Usuario;
		
		public Vendedor()
		{
			this._Revendas = new EntitySet<Revenda>(new Action<Revenda>(this.attach_Revendas), new Action<Revenda>(this.detach_Revendas));
			this._EmpresaDeRevenda = default(EntityRef<EmpresaDeRevenda>);
			this._Usuario = default(EntityRef<Usuario>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuario", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdEmpresaDeRevenda", DbType="Int NOT NULL")]
		public int IdEmpresaDeRevenda
		{
			get
			{
				return this._IdEmpresaDeRevenda;
			}
			set
			{
				if ((this._IdEmpresaDeRevenda != value))
				{
					if (this._EmpresaDeRevenda.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEmpresaDeRevenda = value;
					this.SendPropertyChanged("IdEmpresaDeRevenda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Administrador", DbType="Bit NOT NULL")]
		public bool Administrador
		{
			get
			{
				return this._Administrador;
			}
			set
			{
				if ((this._Administrador != value))
				{
					this.SendPropertyChanging();
					this._Administrador = value;
					this.SendPropertyChanged("Administrador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Excluido", DbType="Bit NOT NULL")]
		public bool Excluido
		{
			get
			{
				return this._Excluido;
			}
			set
			{
				if ((this._Excluido != value))
				{
					this.SendPropertyChanging();
					this._Excluido = value;
					this.SendPropertyChanged("Excluido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Vendedor_Revenda", Storage="_Revendas", ThisKey="IdUsuario", OtherKey="IdVendedor")]
		public EntitySet<Revenda> Revendas
		{
			get
			{
				return this._Revendas;
			}
			set
			{
				this._Revendas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmpresaDeRevenda_Vendedor", Storage="_EmpresaDeRevenda", ThisKey="IdEmpresaDeRevenda", OtherKey="Id", IsForeignKey=true)]
		public EmpresaDeRevenda EmpresaDeRevenda
		{
			get
			{
				return this._EmpresaDeRevenda.Entity;
			}
			set
			{
				EmpresaDeRevenda previousValue = this._EmpresaDeRevenda.Entity;
				if (((previousValue != value) 
							|| (this._EmpresaDeRevenda.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EmpresaDeRevenda.Entity = null;
						previousValue.Vendedors.Remove(this);
					}
					this._EmpresaDeRevenda.Entity = value;
					if ((value != null))
					{
						value.Vendedors.Add(this);
						this._IdEmpresaDeRevenda = value.Id;
					}
					else
					{
						this._IdEmpresaDeRevenda = default(int);
					}
					this.SendPropertyChanged("EmpresaDeRevenda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Vendedor", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Vendedor = null;
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.Vendedor = this;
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
		
		private void attach_Revendas(Revenda entity)
		{
			this.SendPropertyChanging();
			entity.Vendedor = this;
		}
		
		private void detach_Revendas(Revenda entity)
		{
			this.SendPropertyChanging();
			entity.Vendedor = null;
		}
	}
}

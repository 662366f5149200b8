namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SeguroProagroAcionado")]
	public partial class SeguroProagroAcionado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdSeguroProagro;
		
		private int _IdEmpresaDePericia;
		
		private int _IdColaborador;
		
		private System.DateTime _Data;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<EmpresaDePericia> _EmpresaDePericia;
		
		private EntityRef<SeguroProagro> _SeguroProagro;
		
		public SeguroProagroAcionado()
		{
			this._Colaborador = default(EntityRef<Colaborador>);
			this._EmpresaDePericia = default(EntityRef<EmpresaDePericia>);
			this._SeguroProagro = default(EntityRef<SeguroProagro>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdSeguroProagro", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdSeguroProagro
		{
			get
			{
				return this._IdSeguroProagro;
			}
			set
			{
				if ((this._IdSeguroProagro != value))
				{
					if (this._SeguroProagro.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSeguroProagro = value;
					this.SendPropertyChanged("IdSeguroProagro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdEmpresaDePericia", DbType="Int NOT NULL")]
		public int IdEmpresaDePericia
		{
			get
			{
				return this._IdEmpresaDePericia;
			}
			set
			{
				if ((this._IdEmpresaDePericia != value))
				{
					if (this._EmpresaDePericia.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEmpresaDePericia = value;
					this.SendPropertyChanged("IdEmpresaDePericia");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_SeguroProagroAcionado", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.SeguroProagroAcionados.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.SeguroProagroAcionados.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmpresaDePericia_SeguroProagroAcionado", Storage="_EmpresaDePericia", ThisKey="IdEmpresaDePericia", OtherKey="Id", IsForeignKey=true)]
		public EmpresaDePericia EmpresaDePericia
		{
			get
			{
				return this._EmpresaDePericia.Entity;
			}
			set
			{
				EmpresaDePericia previousValue = this._EmpresaDePericia.Entity;
				if (((previousValue != value) 
							|| (this._EmpresaDePericia.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EmpresaDePericia.Entity = null;
						previousValue.SeguroProagroAcionados.Remove(this);
					}
					this._EmpresaDePericia.Entity = value;
					if ((value != null))
					{
						value.SeguroProagroAcionados.Add(this);
						this._IdEmpresaDePericia = value.Id;
					}
					else
					{
						this._IdEmpresaDePericia = default(int);
					}
					this.SendPropertyChanged("EmpresaDePericia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SeguroProagro_SeguroProagroAcionado", Storage="_SeguroProagro", ThisKey="IdSeguroProagro", OtherKey="IdProposta", IsForeignKey=true)]
		public SeguroProagro SeguroProagro
		{
			get
			{
				return this._SeguroProagro.Entity;
			}
			set
			{
				SeguroProagro previousValue = this._SeguroProagro.Entity;
				if (((previousValue != value) 
							|| (this._SeguroProagro.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SeguroProagro.Entity = null;
						previousValue.SeguroProagroAcionado = null;
					}
					this._SeguroProagro.Entity = value;
					if ((value != null))
					{
						value.SeguroProagroAcionado = this;
						this._IdSeguroProagro = value.IdProposta;
					}
					else
					{
						this._IdSeguroProagro = default(int);
					}
					this.SendPropertyChanged("SeguroProagro");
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

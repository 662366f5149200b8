namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ParecerDoSeguroProagro")]
	public class ParecerDoSeguroProagro : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdSeguroProagro;
		
		private int _IdUsuario;
		
		private System.DateTime _Data;
		
		private int _Status;
		
		private string _Texto;
		
		private bool _Editavel;
		
		private EntityRef<SeguroProagro> _SeguroProagro;
		
		private EntityRef<Usuario> _Usuario;
		
		public ParecerDoSeguroProagro()
		{
			this._SeguroProagro = default(EntityRef<SeguroProagro>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdSeguroProagro", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Status", DbType="Int NOT NULL")]
		public int Status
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Texto", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Texto
		{
			get
			{
				return this._Texto;
			}
			set
			{
				if ((this._Texto != value))
				{
					this.SendPropertyChanging();
					this._Texto = value;
					this.SendPropertyChanged("Texto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Editavel", DbType="Bit NOT NULL")]
		public bool Editavel
		{
			get
			{
				return this._Editavel;
			}
			set
			{
				if ((this._Editavel != value))
				{
					this.SendPropertyChanging();
					this._Editavel = value;
					this.SendPropertyChanged("Editavel");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SeguroProagro_ParecerDoSeguroProagro", Storage="_SeguroProagro", ThisKey="IdSeguroProagro", OtherKey="IdProposta", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.ParecerDoSeguroProagros.Remove(this);
					}
					this._SeguroProagro.Entity = value;
					if ((value != null))
					{
						value.ParecerDoSeguroProagros.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ParecerDoSeguroProagro", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ParecerDoSeguroProagros.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.ParecerDoSeguroProagros.Add(this);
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

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ApontamentoDaPrimeiraAnaliseNaGopBndes")]
	public class ApontamentoDaPrimeiraAnaliseNaGopBnde : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdPreFormalisticaBndes;
		
		private int _IdUsuarioQueApontou;
		
		private System.Nullable<int> _IdAnexo;
		
		private System.Nullable<int> _IdUsuarioQueAnexou;
		
		private string _Parecer;
		
		private System.DateTime _Data;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<PreFormalisticaBnde> _PreFormalisticaBnde;
		
		private EntityRef<Usuario> _Usuario;

		private EntityRef<Usuario> _Usuario1;

		public ApontamentoDaPrimeiraAnaliseNaGopBnde()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._PreFormalisticaBnde = default(EntityRef<PreFormalisticaBnde>);
			this._Usuario = default(EntityRef<Usuario>);
			this._Usuario1 = default(EntityRef<Usuario>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdPreFormalisticaBndes", DbType="Int NOT NULL")]
		public int IdPreFormalisticaBndes
		{
			get
			{
				return this._IdPreFormalisticaBndes;
			}
			set
			{
				if ((this._IdPreFormalisticaBndes != value))
				{
					if (this._PreFormalisticaBnde.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPreFormalisticaBndes = value;
					this.SendPropertyChanged("IdPreFormalisticaBndes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuarioQueApontou", DbType="Int NOT NULL")]
		public int IdUsuarioQueApontou
		{
			get
			{
				return this._IdUsuarioQueApontou;
			}
			set
			{
				if ((this._IdUsuarioQueApontou != value))
				{
					if (this._Usuario1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUsuarioQueApontou = value;
					this.SendPropertyChanged("IdUsuarioQueApontou");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int")]
		public System.Nullable<int> IdAnexo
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuarioQueAnexou", DbType="Int")]
		public System.Nullable<int> IdUsuarioQueAnexou
		{
			get
			{
				return this._IdUsuarioQueAnexou;
			}
			set
			{
				if ((this._IdUsuarioQueAnexou != value))
				{
					if (this._Usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUsuarioQueAnexou = value;
					this.SendPropertyChanged("IdUsuarioQueAnexou");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ApontamentoDaPrimeiraAnaliseNaGopBnde", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ApontamentoDaPrimeiraAnaliseNaGopBndes.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.ApontamentoDaPrimeiraAnaliseNaGopBndes.Add(this);
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(Nullable<int>);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreFormalisticaBnde_ApontamentoDaPrimeiraAnaliseNaGopBnde", Storage="_PreFormalisticaBnde", ThisKey="IdPreFormalisticaBndes", OtherKey="IdProposta", IsForeignKey=true)]
		public PreFormalisticaBnde PreFormalisticaBnde
		{
			get
			{
				return this._PreFormalisticaBnde.Entity;
			}
			set
			{
				PreFormalisticaBnde previousValue = this._PreFormalisticaBnde.Entity;
				if (((previousValue != value) 
							|| (this._PreFormalisticaBnde.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PreFormalisticaBnde.Entity = null;
						previousValue.ApontamentoDaPrimeiraAnaliseNaGopBndes.Remove(this);
					}
					this._PreFormalisticaBnde.Entity = value;
					if ((value != null))
					{
						value.ApontamentoDaPrimeiraAnaliseNaGopBndes.Add(this);
						this._IdPreFormalisticaBndes = value.IdProposta;
					}
					else
					{
						this._IdPreFormalisticaBndes = default(int);
					}
					this.SendPropertyChanged("PreFormalisticaBnde");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ApontamentoDaPrimeiraAnaliseNaGopBnde", Storage="_Usuario", ThisKey="IdUsuarioQueAnexou", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ApontamentoDaPrimeiraAnaliseNaGopBndes.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.ApontamentoDaPrimeiraAnaliseNaGopBndes.Add(this);
						this._IdUsuarioQueAnexou = value.Id;
					}
					else
					{
						this._IdUsuarioQueAnexou = default(Nullable<int>);
					}
					this.SendPropertyChanged("Usuario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ApontamentoDaPrimeiraAnaliseNaGopBnde1", Storage="_Usuario1", ThisKey="IdUsuarioQueApontou", OtherKey="Id", IsForeignKey=true)]
		public Usuario Usuario1
		{
			get
			{
				return this._Usuario1.Entity;
			}
			set
			{
				Usuario previousValue = this._Usuario1.Entity;
				if (((previousValue != value) 
							|| (this._Usuario1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Usuario1.Entity = null;
						previousValue.ApontamentoDaPrimeiraAnaliseNaGopBndes1.Remove(this);
					}
					this._Usuario1.Entity = value;
					if ((value != null))
					{
						value.ApontamentoDaPrimeiraAnaliseNaGopBndes1.Add(this);
						this._IdUsuarioQueApontou = value.Id;
					}
					else
					{
						this._IdUsuarioQueApontou = default(int);
					}
					this.SendPropertyChanged("Usuario1");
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

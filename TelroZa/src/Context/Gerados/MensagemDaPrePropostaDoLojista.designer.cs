namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MensagemDaPrePropostaDoLojista")]
	public partial class MensagemDaPrePropostaDoLojista : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdPrePropostaDoLojista;
		
		private int _IdUsuario;
		
		private string _Texto;
		
		private System.Nullable<System.DateTime> _Data;
		
		private EntityRef<PrePropostaDoLojista> _PrePropostaDoLojista;
		
		private EntityRef<Usuario> _Usuario;
		
		public MensagemDaPrePropostaDoLojista()
		{
			this._PrePropostaDoLojista = default(EntityRef<PrePropostaDoLojista>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdPrePropostaDoLojista", DbType="Int NOT NULL")]
		public int IdPrePropostaDoLojista
		{
			get
			{
				return this._IdPrePropostaDoLojista;
			}
			set
			{
				if ((this._IdPrePropostaDoLojista != value))
				{
					if (this._PrePropostaDoLojista.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPrePropostaDoLojista = value;
					this.SendPropertyChanged("IdPrePropostaDoLojista");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Texto", DbType="VarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Data", DbType="DateTime")]
		public System.Nullable<System.DateTime> Data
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrePropostaDoLojista_MensagemDaPrePropostaDoLojista", Storage="_PrePropostaDoLojista", ThisKey="IdPrePropostaDoLojista", OtherKey="Id", IsForeignKey=true)]
		public PrePropostaDoLojista PrePropostaDoLojista
		{
			get
			{
				return this._PrePropostaDoLojista.Entity;
			}
			set
			{
				PrePropostaDoLojista previousValue = this._PrePropostaDoLojista.Entity;
				if (((previousValue != value) 
							|| (this._PrePropostaDoLojista.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PrePropostaDoLojista.Entity = null;
						previousValue.MensagemDaPrePropostaDoLojistas.Remove(this);
					}
					this._PrePropostaDoLojista.Entity = value;
					if ((value != null))
					{
						value.MensagemDaPrePropostaDoLojistas.Add(this);
						this._IdPrePropostaDoLojista = value.Id;
					}
					else
					{
						this._IdPrePropostaDoLojista = default(int);
					}
					this.SendPropertyChanged("PrePropostaDoLojista");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_MensagemDaPrePropostaDoLojista", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.MensagemDaPrePropostaDoLojistas.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.MensagemDaPrePropostaDoLojistas.Add(this);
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

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Lojista")]
	public partial class Lojista : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdUsuario;
		
		private int _IdLoja;
		
		private bool _Matriz;
		
		private bool _Excluido;
		
		private EntitySet<PrePropostaDoLojista> _PrePropostaDoLojistas;
		
		private EntityRef<Loja> _Loja;
		
		private EntityRef<Usuario> _Usuario;
		
		public Lojista()
		{
			this._PrePropostaDoLojistas = new EntitySet<PrePropostaDoLojista>(new Action<PrePropostaDoLojista>(this.attach_PrePropostaDoLojistas), new Action<PrePropostaDoLojista>(this.detach_PrePropostaDoLojistas));
			this._Loja = default(EntityRef<Loja>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdLoja", DbType="Int NOT NULL")]
		public int IdLoja
		{
			get
			{
				return this._IdLoja;
			}
			set
			{
				if ((this._IdLoja != value))
				{
					if (this._Loja.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLoja = value;
					this.SendPropertyChanged("IdLoja");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Matriz", DbType="Bit NOT NULL")]
		public bool Matriz
		{
			get
			{
				return this._Matriz;
			}
			set
			{
				if ((this._Matriz != value))
				{
					this.SendPropertyChanging();
					this._Matriz = value;
					this.SendPropertyChanged("Matriz");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Lojista_PrePropostaDoLojista", Storage="_PrePropostaDoLojistas", ThisKey="IdUsuario", OtherKey="IdLojista")]
		public EntitySet<PrePropostaDoLojista> PrePropostaDoLojistas
		{
			get
			{
				return this._PrePropostaDoLojistas;
			}
			set
			{
				this._PrePropostaDoLojistas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Loja_Lojista", Storage="_Loja", ThisKey="IdLoja", OtherKey="Id", IsForeignKey=true)]
		public Loja Loja
		{
			get
			{
				return this._Loja.Entity;
			}
			set
			{
				Loja previousValue = this._Loja.Entity;
				if (((previousValue != value) 
							|| (this._Loja.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Loja.Entity = null;
						previousValue.Lojistas.Remove(this);
					}
					this._Loja.Entity = value;
					if ((value != null))
					{
						value.Lojistas.Add(this);
						this._IdLoja = value.Id;
					}
					else
					{
						this._IdLoja = default(int);
					}
					this.SendPropertyChanged("Loja");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Lojista", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Lojista = null;
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.Lojista = this;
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
		
		private void attach_PrePropostaDoLojistas(PrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Lojista = this;
		}
		
		private void detach_PrePropostaDoLojistas(PrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Lojista = null;
		}
	}
}

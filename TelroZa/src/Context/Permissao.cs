/*
 * Maps a row of dbo.Permissao, which links a Menu to a user-type number, with the same
 * notify-around-write setters. The IdMenu key and the Menu reference are two views of one link.
 * Once Menu is loaded or assigned, only the Menu setter may change the link, and it also moves
 * this row between the menus' Permissaos collections. PerfilUsuario exposes TipoUsuario as the
 * TipoDeUsuario enum.
 */
namespace TelroZa.Context {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
    using System.ComponentModel.DataAnnotations;
    using ParceiroRural.Domain.Contas.Enums;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Permissao")]
    [MetadataType(typeof(PermissaoMetadata))]
    public partial class Permissao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;

		private int _IdMenu;

		private int _TipoUsuario;
		
		private EntityRef<Menu> _Menu;
		
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdMenuChanging(int value);
		partial void OnIdMenuChanged();
		partial void OnTipoUsuarioChanging(int value);
		partial void OnTipoUsuarioChanged();
		
		public Permissao()
		{
			// The reference starts unloaded and unassigned, which is the only state in which
			// IdMenu can still be written directly.
			this._Menu = default(EntityRef<Menu>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdMenu", DbType="Int NOT NULL")]
		public int IdMenu
		{
			get
			{
				return this._IdMenu;
			}
			set
			{
				if ((this._IdMenu != value))
				{
					// Writing the key while the Menu reference is loaded or assigned throws
					// ForeignKeyReferenceAlreadyHasValueException, so key and object can't
					// disagree. Change Menu instead.
					if (this._Menu.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdMenuChanging(value);
					this.SendPropertyChanging();
					this._IdMenu = value;
					this.SendPropertyChanged("IdMenu");
					this.OnIdMenuChanged();
				}
			}
		}
		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TipoUsuario", DbType="Int NOT NULL")]
		public int TipoUsuario
		{
			get
			{
				return this._TipoUsuario;
			}
			set
			{
				if ((this._TipoUsuario != value))
				{
					this.OnTipoUsuarioChanging(value);
					this.SendPropertyChanging();
					this._TipoUsuario = value;
					this.SendPropertyChanged("TipoUsuario");
					this.OnTipoUsuarioChanged();
				}
			}
		}
		
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Menu_Permissao", Storage="_Menu", ThisKey="IdMenu", OtherKey="Id", IsForeignKey=true)]
		public Menu Menu
		{
			get
			{
				return this._Menu.Entity;
			}
			set
			{
				Menu previousValue = this._Menu.Entity;
				// The second test lets the first assignment run even when it equals the current
				// null entity, so assigning null still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Menu.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row is removed from the old menu's
						// collection. If that removal sets Menu back on this row, the nested call
						// then finds no change and returns instead of recursing.
						this._Menu.Entity = null;
						previousValue.Permissaos.Remove(this);
					}
					this._Menu.Entity = value;
					if ((value != null))
					{
						value.Permissaos.Add(this);
						// The key goes straight to the field, bypassing the IdMenu setter, which
						// would throw now that the reference is assigned. For example, a Menu with
						// Id 7 makes IdMenu 7, and null makes it 0.
						this._IdMenu = value.Id;
					}
					else
					{
						this._IdMenu = default(int);
					}
					this.SendPropertyChanged("Menu");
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

        /// <summary>
        /// This property is not a mapped column, only a cast. A stored number with no matching
        /// TipoDeUsuario member comes back as an undefined enum value. Writing goes through
        /// TipoUsuario, so the change notifications still fire.
        /// </summary>
        public TipoDeUsuario PerfilUsuario
	    {
            get { return (TipoDeUsuario)TipoUsuario; }
	        set { TipoUsuario = (int)value; }
	    }
	}
}
#pragma warning restore 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AcessoAPerguntaFrequente")]
	public partial class AcessoAPerguntaFrequente : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdPerguntaFrequente;
		
		private int _TipoUsuario;
		
		private EntityRef<PerguntaFrequente> _PerguntaFrequente;
		
		public AcessoAPerguntaFrequente()
		{
			this._PerguntaFrequente = default(EntityRef<PerguntaFrequente>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdPerguntaFrequente", DbType="Int NOT NULL")]
		public int IdPerguntaFrequente
		{
			get
			{
				return this._IdPerguntaFrequente;
			}
			set
			{
				if ((this._IdPerguntaFrequente != value))
				{
					if (this._PerguntaFrequente.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPerguntaFrequente = value;
					this.SendPropertyChanged("IdPerguntaFrequente");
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
					this.SendPropertyChanging();
					this._TipoUsuario = value;
					this.SendPropertyChanged("TipoUsuario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PerguntaFrequente_AcessoAPerguntaFrequente", Storage="_PerguntaFrequente", ThisKey="IdPerguntaFrequente", OtherKey="Id", IsForeignKey=true)]
		public PerguntaFrequente PerguntaFrequente
		{
			get
			{
				return this._PerguntaFrequente.Entity;
			}
			set
			{
				PerguntaFrequente previousValue = this._PerguntaFrequente.Entity;
				if (((previousValue != value) 
							|| (this._PerguntaFrequente.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PerguntaFrequente.Entity = null;
						previousValue.AcessoAPerguntaFrequentes.Remove(this);
					}
					this._PerguntaFrequente.Entity = value;
					if ((value != null))
					{
						value.AcessoAPerguntaFrequentes.Add(this);
						this._IdPerguntaFrequente = value.Id;
					}
					else
					{
						this._IdPerguntaFrequente = default(int);
					}
					this.SendPropertyChanged("PerguntaFrequente");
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

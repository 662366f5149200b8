namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PendenciaDeAnexoNecessario")]
	public class PendenciaDeAnexoNecessario : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProposta;
		
		private int _IdAnexoNecessario;
		
		private int _IdColaboradorMarcouComoPendencia;
		
		private System.DateTime _DataMarcadoComoPendencia;
		
		private System.Nullable<System.DateTime> _DataAnexado;
		
		private string _Motivo;
		
		private EntityRef<AnexoNecessario> _AnexoNecessario;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<Proposta> _Proposta;
		
		public PendenciaDeAnexoNecessario()
		{
			this._AnexoNecessario = default(EntityRef<AnexoNecessario>);
			this._Colaborador = default(EntityRef<Colaborador>);
			this._Proposta = default(EntityRef<Proposta>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL")]
		public int IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				if ((this._IdProposta != value))
				{
					if (this._Proposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexoNecessario", DbType="Int NOT NULL")]
		public int IdAnexoNecessario
		{
			get
			{
				return this._IdAnexoNecessario;
			}
			set
			{
				if ((this._IdAnexoNecessario != value))
				{
					if (this._AnexoNecessario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnexoNecessario = value;
					this.SendPropertyChanged("IdAnexoNecessario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdColaboradorMarcouComoPendencia", DbType="Int NOT NULL")]
		public int IdColaboradorMarcouComoPendencia
		{
			get
			{
				return this._IdColaboradorMarcouComoPendencia;
			}
			set
			{
				if ((this._IdColaboradorMarcouComoPendencia != value))
				{
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorMarcouComoPendencia = value;
					this.SendPropertyChanged("IdColaboradorMarcouComoPendencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataMarcadoComoPendencia", DbType="DateTime NOT NULL")]
		public System.DateTime DataMarcadoComoPendencia
		{
			get
			{
				return this._DataMarcadoComoPendencia;
			}
			set
			{
				if ((this._DataMarcadoComoPendencia != value))
				{
					this.SendPropertyChanging();
					this._DataMarcadoComoPendencia = value;
					this.SendPropertyChanged("DataMarcadoComoPendencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataAnexado", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataAnexado
		{
			get
			{
				return this._DataAnexado;
			}
			set
			{
				if ((this._DataAnexado != value))
				{
					this.SendPropertyChanging();
					this._DataAnexado = value;
					this.SendPropertyChanged("DataAnexado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Motivo", DbType="VarChar(MAX)")]
		public string Motivo
		{
			get
			{
				return this._Motivo;
			}
			set
			{
				if ((this._Motivo != value))
				{
					this.SendPropertyChanging();
					this._Motivo = value;
					this.SendPropertyChanged("Motivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_PendenciaDeAnexoNecessario", Storage="_AnexoNecessario", ThisKey="IdAnexoNecessario", OtherKey="Id", IsForeignKey=true)]
		public AnexoNecessario AnexoNecessario
		{
			get
			{
				return this._AnexoNecessario.Entity;
			}
			set
			{
				AnexoNecessario previousValue = this._AnexoNecessario.Entity;
				if (((previousValue != value) 
							|| (this._AnexoNecessario.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AnexoNecessario.Entity = null;
						previousValue.PendenciaDeAnexoNecessarios.Remove(this);
					}
					this._AnexoNecessario.Entity = value;
					if ((value != null))
					{
						value.PendenciaDeAnexoNecessarios.Add(this);
						this._IdAnexoNecessario = value.Id;
					}
					else
					{
						this._IdAnexoNecessario = default(int);
					}
					this.SendPropertyChanged("AnexoNecessario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_PendenciaDeAnexoNecessario", Storage="_Colaborador", ThisKey="IdColaboradorMarcouComoPendencia", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.PendenciaDeAnexoNecessarios.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.PendenciaDeAnexoNecessarios.Add(this);
						this._IdColaboradorMarcouComoPendencia = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorMarcouComoPendencia = default(int);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_PendenciaDeAnexoNecessario", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Proposta.Entity = null;
						previousValue.PendenciaDeAnexoNecessarios.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.PendenciaDeAnexoNecessarios.Add(this);
						this._IdProposta = value.Id;
					}
					else
					{
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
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

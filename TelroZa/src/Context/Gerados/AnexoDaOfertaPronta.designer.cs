namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnexoDaOfertaPronta")]
	public partial class AnexoDaOfertaPronta : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdOfertaPronta;
		
		private int _IdAnexoNecessario;
		
		private string _ContentType;
		
		private string _NomeArquivo;
		
		private System.DateTime _DataCriacao;
		
		private System.Nullable<System.DateTime> _DataEmissao;
		
		private System.Nullable<System.DateTime> _DataVencimento;
		
		private EntityRef<AnexoNecessario> _AnexoNecessario;
		
		private EntityRef<OfertaPronta> _OfertaPronta;
		
		public AnexoDaOfertaPronta()
		{
			this._AnexoNecessario = default(EntityRef<AnexoNecessario>);
			this._OfertaPronta = default(EntityRef<OfertaPronta>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdOfertaPronta", DbType="Int NOT NULL")]
		public int IdOfertaPronta
		{
			get
			{
				return this._IdOfertaPronta;
			}
			set
			{
				if ((this._IdOfertaPronta != value))
				{
					if (this._OfertaPronta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOfertaPronta = value;
					this.SendPropertyChanged("IdOfertaPronta");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ContentType", DbType="VarChar(MAX)")]
		public string ContentType
		{
			get
			{
				return this._ContentType;
			}
			set
			{
				if ((this._ContentType != value))
				{
					this.SendPropertyChanging();
					this._ContentType = value;
					this.SendPropertyChanged("ContentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_NomeArquivo", DbType="VarChar(MAX)")]
		public string NomeArquivo
		{
			get
			{
				return this._NomeArquivo;
			}
			set
			{
				if ((this._NomeArquivo != value))
				{
					this.SendPropertyChanging();
					this._NomeArquivo = value;
					this.SendPropertyChanged("NomeArquivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataCriacao", DbType="DateTime NOT NULL")]
		public System.DateTime DataCriacao
		{
			get
			{
				return this._DataCriacao;
			}
			set
			{
				if ((this._DataCriacao != value))
				{
					this.SendPropertyChanging();
					this._DataCriacao = value;
					this.SendPropertyChanged("DataCriacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataEmissao", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataEmissao
		{
			get
			{
				return this._DataEmissao;
			}
			set
			{
				if ((this._DataEmissao != value))
				{
					this.SendPropertyChanging();
					this._DataEmissao = value;
					this.SendPropertyChanged("DataEmissao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataVencimento", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataVencimento
		{
			get
			{
				return this._DataVencimento;
			}
			set
			{
				if ((this._DataVencimento != value))
				{
					this.SendPropertyChanging();
					this._DataVencimento = value;
					this.SendPropertyChanged("DataVencimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_AnexoDaOfertaPronta", Storage="_AnexoNecessario", ThisKey="IdAnexoNecessario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.AnexoDaOfertaProntas.Remove(this);
					}
					this._AnexoNecessario.Entity = value;
					if ((value != null))
					{
						value.AnexoDaOfertaProntas.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OfertaPronta_AnexoDaOfertaPronta", Storage="_OfertaPronta", ThisKey="IdOfertaPronta", OtherKey="Id", IsForeignKey=true)]
		public OfertaPronta OfertaPronta
		{
			get
			{
				return this._OfertaPronta.Entity;
			}
			set
			{
				OfertaPronta previousValue = this._OfertaPronta.Entity;
				if (((previousValue != value) 
							|| (this._OfertaPronta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OfertaPronta.Entity = null;
						previousValue.AnexoDaOfertaProntas.Remove(this);
					}
					this._OfertaPronta.Entity = value;
					if ((value != null))
					{
						value.AnexoDaOfertaProntas.Add(this);
						this._IdOfertaPronta = value.Id;
					}
					else
					{
						this._IdOfertaPronta = default(int);
					}
					this.SendPropertyChanged("OfertaPronta");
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

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnaliseCelulaDigitacaoAnexo")]
	public partial class AnaliseCelulaDigitacaoAnexo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnaliseCelulaDigitacao;
		
		private int _IdAnexo;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<AnaliseCelulaDigitacao> _AnaliseCelulaDigitacao;
		
		public AnaliseCelulaDigitacaoAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._AnaliseCelulaDigitacao = default(EntityRef<AnaliseCelulaDigitacao>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnaliseCelulaDigitacao", DbType="Int NOT NULL")]
		public int IdAnaliseCelulaDigitacao
		{
			get
			{
				return this._IdAnaliseCelulaDigitacao;
			}
			set
			{
				if ((this._IdAnaliseCelulaDigitacao != value))
				{
					if (this._AnaliseCelulaDigitacao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnaliseCelulaDigitacao = value;
					this.SendPropertyChanged("IdAnaliseCelulaDigitacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int NOT NULL")]
		public int IdAnexo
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnaliseCelulaDigitacaoAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.AnaliseCelulaDigitacaoAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.AnaliseCelulaDigitacaoAnexos.Add(this);
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseCelulaDigitacao_AnaliseCelulaDigitacaoAnexo", Storage="_AnaliseCelulaDigitacao", ThisKey="IdAnaliseCelulaDigitacao", OtherKey="IdProposta", IsForeignKey=true)]
		public AnaliseCelulaDigitacao AnaliseCelulaDigitacao
		{
			get
			{
				return this._AnaliseCelulaDigitacao.Entity;
			}
			set
			{
				AnaliseCelulaDigitacao previousValue = this._AnaliseCelulaDigitacao.Entity;
				if (((previousValue != value) 
							|| (this._AnaliseCelulaDigitacao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AnaliseCelulaDigitacao.Entity = null;
						previousValue.AnaliseCelulaDigitacaoAnexos.Remove(this);
					}
					this._AnaliseCelulaDigitacao.Entity = value;
					if ((value != null))
					{
						value.AnaliseCelulaDigitacaoAnexos.Add(this);
						this._IdAnaliseCelulaDigitacao = value.IdProposta;
					}
					else
					{
						this._IdAnaliseCelulaDigitacao = default(int);
					}
					this.SendPropertyChanged("AnaliseCelulaDigitacao");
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

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Movimentacao")]
	public partial class Movimentacao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdCapacidadeDePagamento;
		
		private string _Descricao;
		
		private decimal _Valor;
		
		private bool _Receita;
		
		private EntityRef<CapacidadeDePagamento> _CapacidadeDePagamento;
		
		public Movimentacao()
		{
			this._CapacidadeDePagamento = default(EntityRef<CapacidadeDePagamento>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdCapacidadeDePagamento", DbType="Int NOT NULL")]
		public int IdCapacidadeDePagamento
		{
			get
			{
				return this._IdCapacidadeDePagamento;
			}
			set
			{
				if ((this._IdCapacidadeDePagamento != value))
				{
					if (this._CapacidadeDePagamento.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCapacidadeDePagamento = value;
					this.SendPropertyChanged("IdCapacidadeDePagamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Descricao", DbType="VarChar(MAX)")]
		public string Descricao
		{
			get
			{
				return this._Descricao;
			}
			set
			{
				if ((this._Descricao != value))
				{
					this.SendPropertyChanging();
					this._Descricao = value;
					this.SendPropertyChanged("Descricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Valor", DbType="Decimal(18,2) NOT NULL")]
		public decimal Valor
		{
			get
			{
				return this._Valor;
			}
			set
			{
				if ((this._Valor != value))
				{
					this.SendPropertyChanging();
					this._Valor = value;
					this.SendPropertyChanged("Valor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Receita", DbType="Bit NOT NULL")]
		public bool Receita
		{
			get
			{
				return this._Receita;
			}
			set
			{
				if ((this._Receita != value))
				{
					this.SendPropertyChanging();
					this._Receita = value;
					this.SendPropertyChanged("Receita");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CapacidadeDePagamento_Movimentacao", Storage="_CapacidadeDePagamento", ThisKey="IdCapacidadeDePagamento", OtherKey="IdProposta", IsForeignKey=true)]
		public CapacidadeDePagamento CapacidadeDePagamento
		{
			get
			{
				return this._CapacidadeDePagamento.Entity;
			}
			set
			{
				CapacidadeDePagamento previousValue = this._CapacidadeDePagamento.Entity;
				if (((previousValue != value) 
							|| (this._CapacidadeDePagamento.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CapacidadeDePagamento.Entity = null;
						previousValue.Movimentacaos.Remove(this);
					}
					this._CapacidadeDePagamento.Entity = value;
					if ((value != null))
					{
						value.Movimentacaos.Add(this);
						this._IdCapacidadeDePagamento = value.IdProposta;
					}
					else
					{
						this._IdCapacidadeDePagamento = default(int);
					}
					this.SendPropertyChanged("CapacidadeDePagamento");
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

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoDeMedidaDaCedulaDoProdutorRural")]
	public partial class TipoDeMedidaDaCedulaDoProdutorRural : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private bool _Excluido;
		
		private EntitySet<TipoDeCulturaDaCedulaDoProdutorRural> _TipoDeCulturaDaCedulaDoProdutorRurals;
		
		public TipoDeMedidaDaCedulaDoProdutorRural()
		{
			this._TipoDeCulturaDaCedulaDoProdutorRurals = new EntitySet<TipoDeCulturaDaCedulaDoProdutorRural>(new Action<TipoDeCulturaDaCedulaDoProdutorRural>(this.attach_TipoDeCulturaDaCedulaDoProdutorRurals), new Action<TipoDeCulturaDaCedulaDoProdutorRural>(this.detach_TipoDeCulturaDaCedulaDoProdutorRurals));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(MAX)")]
		public string Nome
		{
			get
			{
				return this._Nome;
			}
			set
			{
				if ((this._Nome != value))
				{
					this.SendPropertyChanging();
					this._Nome = value;
					this.SendPropertyChanged("Nome");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeMedidaDaCedulaDoProdutorRural_TipoDeCulturaDaCedulaDoProdutorRural", Storage="_TipoDeCulturaDaCedulaDoProdutorRurals", ThisKey="Id", OtherKey="IdUnidadeDeMedida")]
		public EntitySet<TipoDeCulturaDaCedulaDoProdutorRural> TipoDeCulturaDaCedulaDoProdutorRurals
		{
			get
			{
				return this._TipoDeCulturaDaCedulaDoProdutorRurals;
			}
			set
			{
				this._TipoDeCulturaDaCedulaDoProdutorRurals.Assign(value);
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
		
		private void attach_TipoDeCulturaDaCedulaDoProdutorRurals(TipoDeCulturaDaCedulaDoProdutorRural entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeMedidaDaCedulaDoProdutorRural = this;
		}
		
		private void detach_TipoDeCulturaDaCedulaDoProdutorRurals(TipoDeCulturaDaCedulaDoProdutorRural entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeMedidaDaCedulaDoProdutorRural = null;
		}
	}
}

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SistemaDeProducao")]
	public partial class SistemaDeProducao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _Tipo;
		
		private int _Codigo;
		
		private string _Nome;
		
		private EntitySet<CulturaSistemaDeProducao> _CulturaSistemaDeProducaos;
		
		private EntitySet<AnaliseSuregSistemaDeProducao> _AnaliseSuregSistemaDeProducaos;
		
		public SistemaDeProducao()
		{
			this._CulturaSistemaDeProducaos = new EntitySet<CulturaSistemaDeProducao>(new Action<CulturaSistemaDeProducao>(this.attach_CulturaSistemaDeProducaos), new Action<CulturaSistemaDeProducao>(this.detach_CulturaSistemaDeProducaos));
			this._AnaliseSuregSistemaDeProducaos = new EntitySet<AnaliseSuregSistemaDeProducao>(new Action<AnaliseSuregSistemaDeProducao>(this.attach_AnaliseSuregSistemaDeProducaos), new Action<AnaliseSuregSistemaDeProducao>(this.detach_AnaliseSuregSistemaDeProducaos));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Tipo", DbType="Int NOT NULL")]
		public int Tipo
		{
			get
			{
				return this._Tipo;
			}
			set
			{
				if ((this._Tipo != value))
				{
					this.SendPropertyChanging();
					this._Tipo = value;
					this.SendPropertyChanged("Tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Codigo", DbType="Int NOT NULL")]
		public int Codigo
		{
			get
			{
				return this._Codigo;
			}
			set
			{
				if ((this._Codigo != value))
				{
					this.SendPropertyChanging();
					this._Codigo = value;
					this.SendPropertyChanged("Codigo");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SistemaDeProducao_CulturaSistemaDeProducao", Storage="_CulturaSistemaDeProducaos", ThisKey="Id", OtherKey="IdSistemaDeProducao")]
		public EntitySet<CulturaSistemaDeProducao> CulturaSistemaDeProducaos
		{
			get
			{
				return this._CulturaSistemaDeProducaos;
			}
			set
			{
				this._CulturaSistemaDeProducaos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SistemaDeProducao_AnaliseSuregSistemaDeProducao", Storage="_AnaliseSuregSistemaDeProducaos", ThisKey="Id", OtherKey="IdSistemaDeProducao")]
		public EntitySet<AnaliseSuregSistemaDeProducao> AnaliseSuregSistemaDeProducaos
		{
			get
			{
				return this._AnaliseSuregSistemaDeProducaos;
			}
			set
			{
				this._AnaliseSuregSistemaDeProducaos.Assign(value);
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
		
		private void attach_CulturaSistemaDeProducaos(CulturaSistemaDeProducao entity)
		{
			this.SendPropertyChanging();
			entity.SistemaDeProducao = this;
		}
		
		private void detach_CulturaSistemaDeProducaos(CulturaSistemaDeProducao entity)
		{
			this.SendPropertyChanging();
			entity.SistemaDeProducao = null;
		}
		
		private void attach_AnaliseSuregSistemaDeProducaos(AnaliseSuregSistemaDeProducao entity)
		{
			this.SendPropertyChanging();
			entity.SistemaDeProducao = this;
		}
		
		private void detach_AnaliseSuregSistemaDeProducaos(AnaliseSuregSistemaDeProducao entity)
		{
			this.SendPropertyChanging();
			entity.SistemaDeProducao = null;
		}
	}
}

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MotivoAnexo")]
	public partial class MotivoAnexo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Descricao;
		
		private int _Status;
		
		private string _Modelo;
		
		private EntitySet<AnaliseSuregAnexoMotivoAnexo> _AnaliseSuregAnexoMotivoAnexos;
		
		public MotivoAnexo()
		{
			this._AnaliseSuregAnexoMotivoAnexos = new EntitySet<AnaliseSuregAnexoMotivoAnexo>(new Action<AnaliseSuregAnexoMotivoAnexo>(this.attach_AnaliseSuregAnexoMotivoAnexos), new Action<AnaliseSuregAnexoMotivoAnexo>(this.detach_AnaliseSuregAnexoMotivoAnexos));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Status", DbType="Int NOT NULL")]
		public int Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Modelo", DbType="VarChar(MAX)")]
		public string Modelo
		{
			get
			{
				return this._Modelo;
			}
			set
			{
				if ((this._Modelo != value))
				{
					this.SendPropertyChanging();
					this._Modelo = value;
					this.SendPropertyChanged("Modelo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MotivoAnexo_AnaliseSuregAnexoMotivoAnexo", Storage="_AnaliseSuregAnexoMotivoAnexos", ThisKey="Id", OtherKey="IdMotivoAnexo")]
		public EntitySet<AnaliseSuregAnexoMotivoAnexo> AnaliseSuregAnexoMotivoAnexos
		{
			get
			{
				return this._AnaliseSuregAnexoMotivoAnexos;
			}
			set
			{
				this._AnaliseSuregAnexoMotivoAnexos.Assign(value);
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
		
		private void attach_AnaliseSuregAnexoMotivoAnexos(AnaliseSuregAnexoMotivoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.MotivoAnexo = this;
		}
		
		private void detach_AnaliseSuregAnexoMotivoAnexos(AnaliseSuregAnexoMotivoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.MotivoAnexo = null;
		}
	}
}

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnaliseSuregAnexoMotivoAnexo")]
	public partial class AnaliseSuregAnexoMotivoAnexo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnaliseSuregAnexo;
		
		private int _IdMotivoAnexo;
		
		private EntityRef<MotivoAnexo> _MotivoAnexo;
		
		private EntityRef<AnaliseSuregAnexo> _AnaliseSuregAnexo;
		
		public AnaliseSuregAnexoMotivoAnexo()
		{
			this._MotivoAnexo = default(EntityRef<MotivoAnexo>);
			this._AnaliseSuregAnexo = default(EntityRef<AnaliseSuregAnexo>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnaliseSuregAnexo", DbType="Int NOT NULL")]
		public int IdAnaliseSuregAnexo
		{
			get
			{
				return this._IdAnaliseSuregAnexo;
			}
			set
			{
				if ((this._IdAnaliseSuregAnexo != value))
				{
					if (this._AnaliseSuregAnexo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnaliseSuregAnexo = value;
					this.SendPropertyChanged("IdAnaliseSuregAnexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdMotivoAnexo", DbType="Int NOT NULL")]
		public int IdMotivoAnexo
		{
			get
			{
				return this._IdMotivoAnexo;
			}
			set
			{
				if ((this._IdMotivoAnexo != value))
				{
					if (this._MotivoAnexo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMotivoAnexo = value;
					this.SendPropertyChanged("IdMotivoAnexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MotivoAnexo_AnaliseSuregAnexoMotivoAnexo", Storage="_MotivoAnexo", ThisKey="IdMotivoAnexo", OtherKey="Id", IsForeignKey=true)]
		public MotivoAnexo MotivoAnexo
		{
			get
			{
				return this._MotivoAnexo.Entity;
			}
			set
			{
				MotivoAnexo previousValue = this._MotivoAnexo.Entity;
				if (((previousValue != value) 
							|| (this._MotivoAnexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MotivoAnexo.Entity = null;
						previousValue.AnaliseSuregAnexoMotivoAnexos.Remove(this);
					}
					this._MotivoAnexo.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregAnexoMotivoAnexos.Add(this);
						this._IdMotivoAnexo = value.Id;
					}
					else
					{
						this._IdMotivoAnexo = default(int);
					}
					this.SendPropertyChanged("MotivoAnexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSuregAnexo_AnaliseSuregAnexoMotivoAnexo", Storage="_AnaliseSuregAnexo", ThisKey="IdAnaliseSuregAnexo", OtherKey="Id", IsForeignKey=true)]
		public AnaliseSuregAnexo AnaliseSuregAnexo
		{
			get
			{
				return this._AnaliseSuregAnexo.Entity;
			}
			set
			{
				AnaliseSuregAnexo previousValue = this._AnaliseSuregAnexo.Entity;
				if (((previousValue != value) 
							|| (this._AnaliseSuregAnexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AnaliseSuregAnexo.Entity = null;
						previousValue.AnaliseSuregAnexoMotivoAnexos.Remove(this);
					}
					this._AnaliseSuregAnexo.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregAnexoMotivoAnexos.Add(this);
						this._IdAnaliseSuregAnexo = value.Id;
					}
					else
					{
						this._IdAnaliseSuregAnexo = default(int);
					}
					this.SendPropertyChanged("AnaliseSuregAnexo");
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

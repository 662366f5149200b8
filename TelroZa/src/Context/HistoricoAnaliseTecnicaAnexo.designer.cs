#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoAnaliseTecnicaAnexo")]
	public class HistoricoAnaliseTecnicaAnexo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdHistoricoAnaliseTecnica;
		
		private int _IdAnexo;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<HistoricoAnaliseTecnica> _HistoricoAnaliseTecnica;
		public HistoricoAnaliseTecnicaAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._HistoricoAnaliseTecnica = default(EntityRef<HistoricoAnaliseTecnica>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdHistoricoAnaliseTecnica", DbType="Int NOT NULL")]
		public int IdHistoricoAnaliseTecnica
		{
			get
			{
				return this._IdHistoricoAnaliseTecnica;
			}
			set
			{
				if ((this._IdHistoricoAnaliseTecnica != value))
				{
					if (this._HistoricoAnaliseTecnica.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdHistoricoAnaliseTecnica = value;
					this.SendPropertyChanged("IdHistoricoAnaliseTecnica");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_HistoricoAnaliseTecnicaAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.HistoricoAnaliseTecnicaAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseTecnicaAnexos.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseTecnica_HistoricoAnaliseTecnicaAnexo", Storage="_HistoricoAnaliseTecnica", ThisKey="IdHistoricoAnaliseTecnica", OtherKey="Id", IsForeignKey=true)]
		public HistoricoAnaliseTecnica HistoricoAnaliseTecnica
		{
			get
			{
				return this._HistoricoAnaliseTecnica.Entity;
			}
			set
			{
				HistoricoAnaliseTecnica previousValue = this._HistoricoAnaliseTecnica.Entity;
				if (((previousValue != value) 
							|| (this._HistoricoAnaliseTecnica.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HistoricoAnaliseTecnica.Entity = null;
						previousValue.HistoricoAnaliseTecnicaAnexos.Remove(this);
					}
					this._HistoricoAnaliseTecnica.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseTecnicaAnexos.Add(this);
						this._IdHistoricoAnaliseTecnica = value.Id;
					}
					else
					{
						this._IdHistoricoAnaliseTecnica = default(int);
					}
					this.SendPropertyChanged("HistoricoAnaliseTecnica");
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
#pragma warning restore 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroConferenciaLaudoAssinado")]
	public partial class ProagroConferenciaLaudoAssinado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProagroLaudoAssinado;
		
		private EntitySet<ProagroEnvioGerencia> _ProagroEnvioGerencias;
		
		private EntityRef<ProagroLaudoAssinado> _ProagroLaudoAssinado;
		
		public ProagroConferenciaLaudoAssinado()
		{
			this._ProagroEnvioGerencias = new EntitySet<ProagroEnvioGerencia>(new Action<ProagroEnvioGerencia>(this.attach_ProagroEnvioGerencias), new Action<ProagroEnvioGerencia>(this.detach_ProagroEnvioGerencias));
			this._ProagroLaudoAssinado = default(EntityRef<ProagroLaudoAssinado>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProagroLaudoAssinado", DbType="Int NOT NULL")]
		public int IdProagroLaudoAssinado
		{
			get
			{
				return this._IdProagroLaudoAssinado;
			}
			set
			{
				if ((this._IdProagroLaudoAssinado != value))
				{
					if (this._ProagroLaudoAssinado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProagroLaudoAssinado = value;
					this.SendPropertyChanged("IdProagroLaudoAssinado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroConferenciaLaudoAssinado_ProagroEnvioGerencia", Storage="_ProagroEnvioGerencias", ThisKey="IdProagroLaudoAssinado", OtherKey="IdProagroConferenciaLaudoAssinado")]
		public EntitySet<ProagroEnvioGerencia> ProagroEnvioGerencias
		{
			get
			{
				return this._ProagroEnvioGerencias;
			}
			set
			{
				this._ProagroEnvioGerencias.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroLaudoAssinado_ProagroConferenciaLaudoAssinado", Storage="_ProagroLaudoAssinado", ThisKey="IdProagroLaudoAssinado", OtherKey="Id", IsForeignKey=true)]
		public ProagroLaudoAssinado ProagroLaudoAssinado
		{
			get
			{
				return this._ProagroLaudoAssinado.Entity;
			}
			set
			{
				ProagroLaudoAssinado previousValue = this._ProagroLaudoAssinado.Entity;
				if (((previousValue != value) 
							|| (this._ProagroLaudoAssinado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroLaudoAssinado.Entity = null;
						previousValue.ProagroConferenciaLaudoAssinado = null;
					}
					this._ProagroLaudoAssinado.Entity = value;
					if ((value != null))
					{
						value.ProagroConferenciaLaudoAssinado = this;
						this._IdProagroLaudoAssinado = value.Id;
					}
					else
					{
						this._IdProagroLaudoAssinado = default(int);
					}
					this.SendPropertyChanged("ProagroLaudoAssinado");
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
		
		private void attach_ProagroEnvioGerencias(ProagroEnvioGerencia entity)
		{
			this.SendPropertyChanging();
			entity.ProagroConferenciaLaudoAssinado = this;
		}
		
		private void detach_ProagroEnvioGerencias(ProagroEnvioGerencia entity)
		{
			this.SendPropertyChanging();
			entity.ProagroConferenciaLaudoAssinado = null;
		}
	}
}

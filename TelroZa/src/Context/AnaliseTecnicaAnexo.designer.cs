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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnaliseTecnicaAnexo")]
	public partial class AnaliseTecnicaAnexo : TelroZa.Context.Interfaces.IAssociacaoAnexo, DraleVel.Models.IVinculoAnexo, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnaliseTecnica;
		
		private int _IdAnexo;
		
        private EntityRef<AnaliseTecnica> _AnaliseTecnica;
		
		private EntityRef<Anexo> _Anexo;
		 DraleVel.Models.IAnexo DraleVel.Models.IVinculoAnexo.Anexo { get { return Anexo; } }
		
		public void SetIdAnexo(int id)
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._IdAnexo = id;
		}
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdAnaliseTecnicaChanging(int value);
		partial void OnIdAnaliseTecnicaChanged();
		partial void OnIdAnexoChanging(int value);
		partial void OnIdAnexoChanged();
		#endregion
		
		public AnaliseTecnicaAnexo()
		{
			this._AnaliseTecnica = default(EntityRef<AnaliseTecnica>);
			this._Anexo = default(EntityRef<Anexo>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnaliseTecnica", DbType="Int NOT NULL")]
		public int IdAnaliseTecnica
		{
			get
			{
				return this._IdAnaliseTecnica;
			}
			set
			{
				if ((this._IdAnaliseTecnica != value))
				{
					if (this._AnaliseTecnica.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAnaliseTecnicaChanging(value);
					this.SendPropertyChanging();
					this._IdAnaliseTecnica = value;
					this.SendPropertyChanged("IdAnaliseTecnica");
					this.OnIdAnaliseTecnicaChanged();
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
					this.OnIdAnexoChanging(value);
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
					this.OnIdAnexoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseTecnica_AnaliseTecnicaAnexo", Storage="_AnaliseTecnica", ThisKey="IdAnaliseTecnica", OtherKey="IdProposta", IsForeignKey=true)]
		public AnaliseTecnica AnaliseTecnica
		{
			get
			{
				return this._AnaliseTecnica.Entity;
			}
			set
			{
				AnaliseTecnica previousValue = this._AnaliseTecnica.Entity;
				if (((previousValue != value) 
							|| (this._AnaliseTecnica.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AnaliseTecnica.Entity = null;
						previousValue.AnaliseTecnicaAnexos.Remove(this);
					}
					this._AnaliseTecnica.Entity = value;
					if ((value != null))
					{
						value.AnaliseTecnicaAnexos.Add(this);
						this._IdAnaliseTecnica = value.IdProposta;
					}
					else
					{
						this._IdAnaliseTecnica = default(int);
					}
					this.SendPropertyChanged("AnaliseTecnica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnaliseTecnicaAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.AnaliseTecnicaAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.AnaliseTecnicaAnexos.Add(this);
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

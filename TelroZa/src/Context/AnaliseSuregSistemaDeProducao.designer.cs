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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnaliseSuregSistemaDeProducao")]
	public partial class AnaliseSuregSistemaDeProducao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAnaliseSureg;
		
		private int _IdSistemaDeProducao;
		
		private EntityRef<AnaliseSureg> _AnaliseSureg;

		private EntityRef<SistemaDeProducao> _SistemaDeProducao;

		public void SetIdAnaliseSureg(int id)
		{
			this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
			this._IdAnaliseSureg = id;
		}
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdAnaliseSuregChanging(int value);
		partial void OnIdAnaliseSuregChanged();
		partial void OnIdSistemaDeProducaoChanging(int value);
		partial void OnIdSistemaDeProducaoChanged();
		#endregion
		
		public AnaliseSuregSistemaDeProducao()
		{
			this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
			this._SistemaDeProducao = default(EntityRef<SistemaDeProducao>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnaliseSureg", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAnaliseSureg
		{
			get
			{
				return this._IdAnaliseSureg;
			}
			set
			{
				if ((this._IdAnaliseSureg != value))
				{
					if (this._AnaliseSureg.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAnaliseSuregChanging(value);
					this.SendPropertyChanging();
					this._IdAnaliseSureg = value;
					this.SendPropertyChanged("IdAnaliseSureg");
					this.OnIdAnaliseSuregChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdSistemaDeProducao", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdSistemaDeProducao
		{
			get
			{
				return this._IdSistemaDeProducao;
			}
			set
			{
				if ((this._IdSistemaDeProducao != value))
				{
					if (this._SistemaDeProducao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSistemaDeProducaoChanging(value);
					this.SendPropertyChanging();
					this._IdSistemaDeProducao = value;
					this.SendPropertyChanged("IdSistemaDeProducao");
					this.OnIdSistemaDeProducaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_AnaliseSuregSistemaDeProducao", Storage="_AnaliseSureg", ThisKey="IdAnaliseSureg", OtherKey="IdProposta", IsForeignKey=true)]
		public AnaliseSureg AnaliseSureg
		{
			get
			{
				return this._AnaliseSureg.Entity;
			}
			set
			{
				AnaliseSureg previousValue = this._AnaliseSureg.Entity;
				if (((previousValue != value) 
							|| (this._AnaliseSureg.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AnaliseSureg.Entity = null;
						previousValue.AnaliseSuregSistemaDeProducaos.Remove(this);
					}
					this._AnaliseSureg.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregSistemaDeProducaos.Add(this);
						this._IdAnaliseSureg = value.IdProposta;
					}
					else
					{
						this._IdAnaliseSureg = default(int);
					}
					this.SendPropertyChanged("AnaliseSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SistemaDeProducao_AnaliseSuregSistemaDeProducao", Storage="_SistemaDeProducao", ThisKey="IdSistemaDeProducao", OtherKey="Id", IsForeignKey=true)]
		public SistemaDeProducao SistemaDeProducao
		{
			get
			{
				return this._SistemaDeProducao.Entity;
			}
			set
			{
				SistemaDeProducao previousValue = this._SistemaDeProducao.Entity;
				if (((previousValue != value) 
							|| (this._SistemaDeProducao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SistemaDeProducao.Entity = null;
						previousValue.AnaliseSuregSistemaDeProducaos.Remove(this);
					}
					this._SistemaDeProducao.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregSistemaDeProducaos.Add(this);
						this._IdSistemaDeProducao = value.Id;
					}
					else
					{
						this._IdSistemaDeProducao = default(int);
					}
					this.SendPropertyChanged("SistemaDeProducao");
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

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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnaliseSuregAnexo")]
	public partial class AnaliseSuregAnexo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnaliseSureg;
		
		private int _IdAnexo;
		
		private int _Status;
		
		private string _Motivo;
		
		private string _Justificativa;
		
		private EntitySet<AnaliseSuregAnexoMotivoAnexo> _AnaliseSuregAnexoMotivoAnexos;
		
		private EntityRef<AnaliseSureg> _AnaliseSureg;

		private EntityRef<Anexo> _Anexo;
		/// <summary>
		/// Enum de StatusAnexo
		/// </summary>
		public DraleVel.Enumeradores.StatusAnexo StatusAnexo
		{
			get
			{
				return (DraleVel.Enumeradores.StatusAnexo) Status;
			}
			set
			{
				Status = (int)value;				
			}
		}

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdAnaliseSuregChanging(int value);
		partial void OnIdAnaliseSuregChanged();
		partial void OnIdAnexoChanging(int value);
		partial void OnIdAnexoChanged();
		partial void OnStatusChanging(int value);
		partial void OnStatusChanged();
		partial void OnMotivoChanging(string value);
		partial void OnMotivoChanged();
		partial void OnJustificativaChanging(string value);
		partial void OnJustificativaChanged();
		#endregion

		public AnaliseSuregAnexo()
		{
			this._AnaliseSuregAnexoMotivoAnexos = new EntitySet<AnaliseSuregAnexoMotivoAnexo>(new Action<AnaliseSuregAnexoMotivoAnexo>(this.attach_AnaliseSuregAnexoMotivoAnexos), new Action<AnaliseSuregAnexoMotivoAnexo>(this.detach_AnaliseSuregAnexoMotivoAnexos));
			this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnaliseSureg", DbType="Int NOT NULL")]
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
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Motivo", DbType="VarChar(MAX)")]
		public string Motivo
		{
			get
			{
				return this._Motivo;
			}
			set
			{
				if ((this._Motivo != value))
				{
					this.OnMotivoChanging(value);
					this.SendPropertyChanging();
					this._Motivo = value;
					this.SendPropertyChanged("Motivo");
					this.OnMotivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Justificativa", DbType="VarChar(MAX)")]
		public string Justificativa
		{
			get
			{
				return this._Justificativa;
			}
			set
			{
				if ((this._Justificativa != value))
				{
					this.OnJustificativaChanging(value);
					this.SendPropertyChanging();
					this._Justificativa = value;
					this.SendPropertyChanged("Justificativa");
					this.OnJustificativaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSuregAnexo_AnaliseSuregAnexoMotivoAnexo", Storage="_AnaliseSuregAnexoMotivoAnexos", ThisKey="Id", OtherKey="IdAnaliseSuregAnexo")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_AnaliseSuregAnexo", Storage="_AnaliseSureg", ThisKey="IdAnaliseSureg", OtherKey="IdProposta", IsForeignKey=true)]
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
						previousValue.AnaliseSuregAnexos.Remove(this);
					}
					this._AnaliseSureg.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregAnexos.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnaliseSuregAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.AnaliseSuregAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregAnexos.Add(this);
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

		private void attach_AnaliseSuregAnexoMotivoAnexos(AnaliseSuregAnexoMotivoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSuregAnexo = this;
		}
		
		private void detach_AnaliseSuregAnexoMotivoAnexos(AnaliseSuregAnexoMotivoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSuregAnexo = null;
		}
	}
}
#pragma warning restore 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroComplementoGerenteTecnico")]
	public partial class ProagroComplementoGerenteTecnico : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnaliseSolicitacao;
		
		private int _IdUsuario;
		
		private int _IdPerito;
		
		private EntitySet<Proagro> _Proagros;
		
		private EntityRef<ProagroAnaliseSolicitacao> _ProagroAnaliseSolicitacao;
		
		private EntityRef<Usuario> _Usuario;
		
		private EntityRef<TecnicoAgronomo> _TecnicoAgronomo;
		
		private EntityRef<ProagroAnaliseFinalSolicitacao> _ProagroAnaliseFinalSolicitacao;
		
		public ProagroComplementoGerenteTecnico()
		{
			this._Proagros = new EntitySet<Proagro>(new Action<Proagro>(this.attach_Proagros), new Action<Proagro>(this.detach_Proagros));
			this._ProagroAnaliseSolicitacao = default(EntityRef<ProagroAnaliseSolicitacao>);
			this._Usuario = default(EntityRef<Usuario>);
			this._TecnicoAgronomo = default(EntityRef<TecnicoAgronomo>);
			this._ProagroAnaliseFinalSolicitacao = default(EntityRef<ProagroAnaliseFinalSolicitacao>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnaliseSolicitacao", DbType="Int NOT NULL")]
		public int IdAnaliseSolicitacao
		{
			get
			{
				return this._IdAnaliseSolicitacao;
			}
			set
			{
				if ((this._IdAnaliseSolicitacao != value))
				{
					if (this._ProagroAnaliseSolicitacao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnaliseSolicitacao = value;
					this.SendPropertyChanged("IdAnaliseSolicitacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuario", DbType="Int NOT NULL")]
		public int IdUsuario
		{
			get
			{
				return this._IdUsuario;
			}
			set
			{
				if ((this._IdUsuario != value))
				{
					if (this._Usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUsuario = value;
					this.SendPropertyChanged("IdUsuario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdPerito", DbType="Int NOT NULL")]
		public int IdPerito
		{
			get
			{
				return this._IdPerito;
			}
			set
			{
				if ((this._IdPerito != value))
				{
					if (this._TecnicoAgronomo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPerito = value;
					this.SendPropertyChanged("IdPerito");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroComplementoGerenteTecnico_Proagro", Storage="_Proagros", ThisKey="Id", OtherKey="IdComplementoGerenteTecnicoAtual")]
		public EntitySet<Proagro> Proagros
		{
			get
			{
				return this._Proagros;
			}
			set
			{
				this._Proagros.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroAnaliseSolicitacao_ProagroComplementoGerenteTecnico", Storage="_ProagroAnaliseSolicitacao", ThisKey="IdAnaliseSolicitacao", OtherKey="IdSolicitacao", IsForeignKey=true)]
		public ProagroAnaliseSolicitacao ProagroAnaliseSolicitacao
		{
			get
			{
				return this._ProagroAnaliseSolicitacao.Entity;
			}
			set
			{
				ProagroAnaliseSolicitacao previousValue = this._ProagroAnaliseSolicitacao.Entity;
				if (((previousValue != value) 
							|| (this._ProagroAnaliseSolicitacao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroAnaliseSolicitacao.Entity = null;
						previousValue.ProagroComplementoGerenteTecnicos.Remove(this);
					}
					this._ProagroAnaliseSolicitacao.Entity = value;
					if ((value != null))
					{
						value.ProagroComplementoGerenteTecnicos.Add(this);
						this._IdAnaliseSolicitacao = value.IdSolicitacao;
					}
					else
					{
						this._IdAnaliseSolicitacao = default(int);
					}
					this.SendPropertyChanged("ProagroAnaliseSolicitacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ProagroComplementoGerenteTecnico", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
		public Usuario Usuario
		{
			get
			{
				return this._Usuario.Entity;
			}
			set
			{
				Usuario previousValue = this._Usuario.Entity;
				if (((previousValue != value) 
							|| (this._Usuario.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Usuario.Entity = null;
						previousValue.ProagroComplementoGerenteTecnicos.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.ProagroComplementoGerenteTecnicos.Add(this);
						this._IdUsuario = value.Id;
					}
					else
					{
						this._IdUsuario = default(int);
					}
					this.SendPropertyChanged("Usuario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TecnicoAgronomo_ProagroComplementoGerenteTecnico", Storage="_TecnicoAgronomo", ThisKey="IdPerito", OtherKey="IdUsuario", IsForeignKey=true)]
		public TecnicoAgronomo TecnicoAgronomo
		{
			get
			{
				return this._TecnicoAgronomo.Entity;
			}
			set
			{
				TecnicoAgronomo previousValue = this._TecnicoAgronomo.Entity;
				if (((previousValue != value) 
							|| (this._TecnicoAgronomo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TecnicoAgronomo.Entity = null;
						previousValue.ProagroComplementoGerenteTecnicos.Remove(this);
					}
					this._TecnicoAgronomo.Entity = value;
					if ((value != null))
					{
						value.ProagroComplementoGerenteTecnicos.Add(this);
						this._IdPerito = value.IdUsuario;
					}
					else
					{
						this._IdPerito = default(int);
					}
					this.SendPropertyChanged("TecnicoAgronomo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroComplementoGerenteTecnico_ProagroAnaliseFinalSolicitacao", Storage="_ProagroAnaliseFinalSolicitacao", ThisKey="Id", OtherKey="IdProagroComplementoGerenteTecnico", IsUnique=true, IsForeignKey=false)]
		public ProagroAnaliseFinalSolicitacao ProagroAnaliseFinalSolicitacao
		{
			get
			{
				return this._ProagroAnaliseFinalSolicitacao.Entity;
			}
			set
			{
				ProagroAnaliseFinalSolicitacao previousValue = this._ProagroAnaliseFinalSolicitacao.Entity;
				if (((previousValue != value) 
							|| (this._ProagroAnaliseFinalSolicitacao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroAnaliseFinalSolicitacao.Entity = null;
						previousValue.ProagroComplementoGerenteTecnico = null;
					}
					this._ProagroAnaliseFinalSolicitacao.Entity = value;
					if ((value != null))
					{
						value.ProagroComplementoGerenteTecnico = this;
					}
					this.SendPropertyChanged("ProagroAnaliseFinalSolicitacao");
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
		
		private void attach_Proagros(Proagro entity)
		{
			this.SendPropertyChanging();
			entity.ProagroComplementoGerenteTecnico = this;
		}
		
		private void detach_Proagros(Proagro entity)
		{
			this.SendPropertyChanging();
			entity.ProagroComplementoGerenteTecnico = null;
		}
	}
}

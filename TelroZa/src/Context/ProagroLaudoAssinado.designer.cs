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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroLaudoAssinado")]
	public class ProagroLaudoAssinado : PrivatraUtil3.Linq.IEntity, TelroZa.Models.Entidades.IEntidadeVersionada, DraleVel.Models.IProagroLaudoAssinado, DraleVel.Models.IObjetoComAnexos, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _IdOriginal;
		
		private int _IdProagroAnaliseFinalSolicitacao;
		
		private System.Nullable<int> _IdColaboradorImprimiu;
		
		private System.Nullable<int> _IdColaboradorReenviou;
		
		private System.Nullable<System.DateTime> _DataCriacao;
		
		private System.DateTime _DataImpresso;
		
		private System.Nullable<System.DateTime> _DataEnvio;
		
		private int _Versao;
		
		private EntitySet<Proagro> _Proagros;
		
		private EntityRef<ProagroConferenciaLaudoAssinado> _ProagroConferenciaLaudoAssinado;
		
		private EntitySet<ProagroLaudoAssinado> _ProagroLaudoAssinados;
		
		private EntitySet<ProagroLaudoAssinadoAnexo> _ProagroLaudoAssinadoAnexos;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<Colaborador> _Colaborador1;
		
		private EntityRef<ProagroAnaliseFinalSolicitacao> _ProagroAnaliseFinalSolicitacao;
		
		private EntityRef<ProagroLaudoAssinado> _ProagroLaudoAssinado1;
		
    public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
    public ProagroLaudoAssinado VersaoAnterior => this.ProagroLaudoAssinado1;
	
		IEnumerable<DraleVel.Models.IVinculoAnexo> DraleVel.Models.IObjetoComAnexos.Anexos => this.ProagroLaudoAssinadoAnexos;

		public ProagroLaudoAssinado()
		{
			this._Proagros = new EntitySet<Proagro>(new Action<Proagro>(this.attach_Proagros), new Action<Proagro>(this.detach_Proagros));
			this._ProagroConferenciaLaudoAssinado = default(EntityRef<ProagroConferenciaLaudoAssinado>);
			this._ProagroLaudoAssinados = new EntitySet<ProagroLaudoAssinado>(new Action<ProagroLaudoAssinado>(this.attach_ProagroLaudoAssinados), new Action<ProagroLaudoAssinado>(this.detach_ProagroLaudoAssinados));
			this._ProagroLaudoAssinadoAnexos = new EntitySet<ProagroLaudoAssinadoAnexo>(new Action<ProagroLaudoAssinadoAnexo>(this.attach_ProagroLaudoAssinadoAnexos), new Action<ProagroLaudoAssinadoAnexo>(this.detach_ProagroLaudoAssinadoAnexos));
			this._Colaborador = default(EntityRef<Colaborador>);
			this._Colaborador1 = default(EntityRef<Colaborador>);
			this._ProagroAnaliseFinalSolicitacao = default(EntityRef<ProagroAnaliseFinalSolicitacao>);
			this._ProagroLaudoAssinado1 = default(EntityRef<ProagroLaudoAssinado>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOriginal", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdOriginal
		{
			get
			{
				return this._IdOriginal;
			}
			set
			{
				if ((this._IdOriginal != value))
				{
					if (this._ProagroLaudoAssinado1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOriginal = value;
					this.SendPropertyChanged("IdOriginal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProagroAnaliseFinalSolicitacao", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdProagroAnaliseFinalSolicitacao
		{
			get
			{
				return this._IdProagroAnaliseFinalSolicitacao;
			}
			set
			{
				if ((this._IdProagroAnaliseFinalSolicitacao != value))
				{
					if (this._ProagroAnaliseFinalSolicitacao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProagroAnaliseFinalSolicitacao = value;
					this.SendPropertyChanged("IdProagroAnaliseFinalSolicitacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorImprimiu", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdColaboradorImprimiu
		{
			get
			{
				return this._IdColaboradorImprimiu;
			}
			set
			{
				if ((this._IdColaboradorImprimiu != value))
				{
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorImprimiu = value;
					this.SendPropertyChanged("IdColaboradorImprimiu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorReenviou", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdColaboradorReenviou
		{
			get
			{
				return this._IdColaboradorReenviou;
			}
			set
			{
				if ((this._IdColaboradorReenviou != value))
				{
					if (this._Colaborador1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorReenviou = value;
					this.SendPropertyChanged("IdColaboradorReenviou");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataCriacao", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataCriacao
		{
			get
			{
				return this._DataCriacao;
			}
			set
			{
				if ((this._DataCriacao != value))
				{
					this.SendPropertyChanging();
					this._DataCriacao = value;
					this.SendPropertyChanged("DataCriacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataImpresso", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataImpresso
		{
			get
			{
				return this._DataImpresso;
			}
			set
			{
				if ((this._DataImpresso != value))
				{
					this.SendPropertyChanging();
					this._DataImpresso = value;
					this.SendPropertyChanged("DataImpresso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataEnvio", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataEnvio
		{
			get
			{
				return this._DataEnvio;
			}
			set
			{
				if ((this._DataEnvio != value))
				{
					this.SendPropertyChanging();
					this._DataEnvio = value;
					this.SendPropertyChanged("DataEnvio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Versao", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Versao
		{
			get
			{
				return this._Versao;
			}
			set
			{
				if ((this._Versao != value))
				{
					this.SendPropertyChanging();
					this._Versao = value;
					this.SendPropertyChanged("Versao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroLaudoAssinado_Proagro", Storage="_Proagros", ThisKey="Id", OtherKey="IdLaudoAssinadoAtual")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroLaudoAssinado_ProagroConferenciaLaudoAssinado", Storage="_ProagroConferenciaLaudoAssinado", ThisKey="Id", OtherKey="IdProagroLaudoAssinado", IsUnique=true, IsForeignKey=false)]
		public ProagroConferenciaLaudoAssinado ProagroConferenciaLaudoAssinado
		{
			get
			{
				return this._ProagroConferenciaLaudoAssinado.Entity;
			}
			set
			{
				ProagroConferenciaLaudoAssinado previousValue = this._ProagroConferenciaLaudoAssinado.Entity;
				if (((previousValue != value) 
							|| (this._ProagroConferenciaLaudoAssinado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroConferenciaLaudoAssinado.Entity = null;
						previousValue.ProagroLaudoAssinado = null;
					}
					this._ProagroConferenciaLaudoAssinado.Entity = value;
					if ((value != null))
					{
						value.ProagroLaudoAssinado = this;
					}
					this.SendPropertyChanged("ProagroConferenciaLaudoAssinado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroLaudoAssinado_ProagroLaudoAssinado", Storage="_ProagroLaudoAssinados", ThisKey="Id", OtherKey="IdOriginal")]
		public EntitySet<ProagroLaudoAssinado> ProagroLaudoAssinados
		{
			get
			{
				return this._ProagroLaudoAssinados;
			}
			set
			{
				this._ProagroLaudoAssinados.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroLaudoAssinado_ProagroLaudoAssinadoAnexo", Storage="_ProagroLaudoAssinadoAnexos", ThisKey="Id", OtherKey="IdProagroLaudoAssinado")]
		public EntitySet<ProagroLaudoAssinadoAnexo> ProagroLaudoAssinadoAnexos
		{
			get
			{
				return this._ProagroLaudoAssinadoAnexos;
			}
			set
			{
				this._ProagroLaudoAssinadoAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroLaudoAssinado", Storage="_Colaborador", ThisKey="IdColaboradorImprimiu", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador
		{
			get
			{
				return this._Colaborador.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador.Entity = null;
						previousValue.ProagroLaudoAssinados.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.ProagroLaudoAssinados.Add(this);
						this._IdColaboradorImprimiu = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorImprimiu = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroLaudoAssinado1", Storage="_Colaborador1", ThisKey="IdColaboradorReenviou", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador1
		{
			get
			{
				return this._Colaborador1.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador1.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador1.Entity = null;
						previousValue.ProagroLaudoAssinados1.Remove(this);
					}
					this._Colaborador1.Entity = value;
					if ((value != null))
					{
						value.ProagroLaudoAssinados1.Add(this);
						this._IdColaboradorReenviou = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorReenviou = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroAnaliseFinalSolicitacao_ProagroLaudoAssinado", Storage="_ProagroAnaliseFinalSolicitacao", ThisKey="IdProagroAnaliseFinalSolicitacao", OtherKey="IdProagroComplementoGerenteTecnico", IsForeignKey=true)]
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
						previousValue.ProagroLaudoAssinados.Remove(this);
					}
					this._ProagroAnaliseFinalSolicitacao.Entity = value;
					if ((value != null))
					{
						value.ProagroLaudoAssinados.Add(this);
						this._IdProagroAnaliseFinalSolicitacao = value.IdProagroComplementoGerenteTecnico;
					}
					else
					{
						this._IdProagroAnaliseFinalSolicitacao = default(int);
					}
					this.SendPropertyChanged("ProagroAnaliseFinalSolicitacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroLaudoAssinado_ProagroLaudoAssinado", Storage="_ProagroLaudoAssinado1", ThisKey="IdOriginal", OtherKey="Id", IsForeignKey=true)]
		public ProagroLaudoAssinado ProagroLaudoAssinado1
		{
			get
			{
				return this._ProagroLaudoAssinado1.Entity;
			}
			set
			{
				ProagroLaudoAssinado previousValue = this._ProagroLaudoAssinado1.Entity;
				if (((previousValue != value) 
							|| (this._ProagroLaudoAssinado1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroLaudoAssinado1.Entity = null;
						previousValue.ProagroLaudoAssinados.Remove(this);
					}
					this._ProagroLaudoAssinado1.Entity = value;
					if ((value != null))
					{
						value.ProagroLaudoAssinados.Add(this);
						this._IdOriginal = value.Id;
					}
					else
					{
						this._IdOriginal = default(Nullable<int>);
					}
					this.SendPropertyChanged("ProagroLaudoAssinado1");
				}
			}
		}
		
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
			entity.ProagroLaudoAssinado = this;
		}
		
		private void detach_Proagros(Proagro entity)
		{
			this.SendPropertyChanging();
			entity.ProagroLaudoAssinado = null;
		}
		
		private void attach_ProagroLaudoAssinados(ProagroLaudoAssinado entity)
		{
			this.SendPropertyChanging();
			entity.ProagroLaudoAssinado1 = this;
		}
		
		private void detach_ProagroLaudoAssinados(ProagroLaudoAssinado entity)
		{
			this.SendPropertyChanging();
			entity.ProagroLaudoAssinado1 = null;
		}
		
		private void attach_ProagroLaudoAssinadoAnexos(ProagroLaudoAssinadoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.ProagroLaudoAssinado = this;
		}
		
		private void detach_ProagroLaudoAssinadoAnexos(ProagroLaudoAssinadoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.ProagroLaudoAssinado = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroLaudoAssinadoAnexo")]
	public class ProagroLaudoAssinadoAnexo : PrivatraUtil3.Linq.IEntity, DraleVel.Models.IVinculoAnexo, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProagroLaudoAssinado;
		
		private int _IdAnexo;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<ProagroLaudoAssinado> _ProagroLaudoAssinado;
		
    public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
    DraleVel.Models.IAnexo DraleVel.Models.IVinculoAnexo.Anexo => this.Anexo;
		public ProagroLaudoAssinadoAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._ProagroLaudoAssinado = default(EntityRef<ProagroLaudoAssinado>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProagroLaudoAssinado", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAnexo", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ProagroLaudoAssinadoAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ProagroLaudoAssinadoAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.ProagroLaudoAssinadoAnexos.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroLaudoAssinado_ProagroLaudoAssinadoAnexo", Storage="_ProagroLaudoAssinado", ThisKey="IdProagroLaudoAssinado", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ProagroLaudoAssinadoAnexos.Remove(this);
					}
					this._ProagroLaudoAssinado.Entity = value;
					if ((value != null))
					{
						value.ProagroLaudoAssinadoAnexos.Add(this);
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

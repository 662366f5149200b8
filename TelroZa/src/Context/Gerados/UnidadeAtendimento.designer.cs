namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UnidadeAtendimento")]
	public partial class UnidadeAtendimento : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdCidade;
		
		private int _IdRegiao;
		
		private string _Nome;
		
		private string _Numero;
		
		private string _Telefone;
		
		private EntitySet<UsuarioUnidadeAtendimento> _UsuarioUnidadeAtendimentos;
		
		private EntitySet<Revenda> _Revendas;
		
		private EntitySet<PrePropostaDoLojista> _PrePropostaDoLojistas;
		
		private EntitySet<Proposta> _Propostas;
		
		private EntitySet<Associado> _Associados;
		
		private EntityRef<Cidade> _Cidade;
		
		private EntityRef<Regiao> _Regiao;
		
		public UnidadeAtendimento()
		{
			this._UsuarioUnidadeAtendimentos = new EntitySet<UsuarioUnidadeAtendimento>(new Action<UsuarioUnidadeAtendimento>(this.attach_UsuarioUnidadeAtendimentos), new Action<UsuarioUnidadeAtendimento>(this.detach_UsuarioUnidadeAtendimentos));
			this._Revendas = new EntitySet<Revenda>(new Action<Revenda>(this.attach_Revendas), new Action<Revenda>(this.detach_Revendas));
			this._PrePropostaDoLojistas = new EntitySet<PrePropostaDoLojista>(new Action<PrePropostaDoLojista>(this.attach_PrePropostaDoLojistas), new Action<PrePropostaDoLojista>(this.detach_PrePropostaDoLojistas));
			this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));
			this._Associados = new EntitySet<Associado>(new Action<Associado>(this.attach_Associados), new Action<Associado>(this.detach_Associados));
			this._Cidade = default(EntityRef<Cidade>);
			this._Regiao = default(EntityRef<Regiao>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdCidade", DbType="Int NOT NULL")]
		public int IdCidade
		{
			get
			{
				return this._IdCidade;
			}
			set
			{
				if ((this._IdCidade != value))
				{
					if (this._Cidade.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCidade = value;
					this.SendPropertyChanged("IdCidade");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdRegiao", DbType="Int NOT NULL")]
		public int IdRegiao
		{
			get
			{
				return this._IdRegiao;
			}
			set
			{
				if ((this._IdRegiao != value))
				{
					if (this._Regiao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdRegiao = value;
					this.SendPropertyChanged("IdRegiao");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Numero", DbType="VarChar(MAX)")]
		public string Numero
		{
			get
			{
				return this._Numero;
			}
			set
			{
				if ((this._Numero != value))
				{
					this.SendPropertyChanging();
					this._Numero = value;
					this.SendPropertyChanged("Numero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Telefone", DbType="VarChar(MAX)")]
		public string Telefone
		{
			get
			{
				return this._Telefone;
			}
			set
			{
				if ((this._Telefone != value))
				{
					this.SendPropertyChanging();
					this._Telefone = value;
					this.SendPropertyChanged("Telefone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnidadeAtendimento_UsuarioUnidadeAtendimento", Storage="_UsuarioUnidadeAtendimentos", ThisKey="Id", OtherKey="IdUnidadeAtendimento")]
		public EntitySet<UsuarioUnidadeAtendimento> UsuarioUnidadeAtendimentos
		{
			get
			{
				return this._UsuarioUnidadeAtendimentos;
			}
			set
			{
				this._UsuarioUnidadeAtendimentos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnidadeAtendimento_Revenda", Storage="_Revendas", ThisKey="Id", OtherKey="IdUnidadeAtendimento")]
		public EntitySet<Revenda> Revendas
		{
			get
			{
				return this._Revendas;
			}
			set
			{
				this._Revendas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnidadeAtendimento_PrePropostaDoLojista", Storage="_PrePropostaDoLojistas", ThisKey="Id", OtherKey="IdUnidadeDeAtendimento")]
		public EntitySet<PrePropostaDoLojista> PrePropostaDoLojistas
		{
			get
			{
				return this._PrePropostaDoLojistas;
			}
			set
			{
				this._PrePropostaDoLojistas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnidadeAtendimento_Proposta", Storage="_Propostas", ThisKey="Id", OtherKey="IdUnidadeAtendimento")]
		public EntitySet<Proposta> Propostas
		{
			get
			{
				return this._Propostas;
			}
			set
			{
				this._Propostas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnidadeAtendimento_Associado", Storage="_Associados", ThisKey="Id", OtherKey="IdUnidadeAtendimento")]
		public EntitySet<Associado> Associados
		{
			get
			{
				return this._Associados;
			}
			set
			{
				this._Associados.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_UnidadeAtendimento", Storage="_Cidade", ThisKey="IdCidade", OtherKey="Id", IsForeignKey=true)]
		public Cidade Cidade
		{
			get
			{
				return this._Cidade.Entity;
			}
			set
			{
				Cidade previousValue = this._Cidade.Entity;
				if (((previousValue != value) 
							|| (this._Cidade.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Cidade.Entity = null;
						previousValue.UnidadeAtendimentos.Remove(this);
					}
					this._Cidade.Entity = value;
					if ((value != null))
					{
						value.UnidadeAtendimentos.Add(this);
						this._IdCidade = value.Id;
					}
					else
					{
						this._IdCidade = default(int);
					}
					this.SendPropertyChanged("Cidade");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Regiao_UnidadeAtendimento", Storage="_Regiao", ThisKey="IdRegiao", OtherKey="Id", IsForeignKey=true)]
		public Regiao Regiao
		{
			get
			{
				return this._Regiao.Entity;
			}
			set
			{
				Regiao previousValue = this._Regiao.Entity;
				if (((previousValue != value) 
							|| (this._Regiao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Regiao.Entity = null;
						previousValue.UnidadeAtendimentos.Remove(this);
					}
					this._Regiao.Entity = value;
					if ((value != null))
					{
						value.UnidadeAtendimentos.Add(this);
						this._IdRegiao = value.Id;
					}
					else
					{
						this._IdRegiao = default(int);
					}
					this.SendPropertyChanged("Regiao");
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
		
		private void attach_UsuarioUnidadeAtendimentos(UsuarioUnidadeAtendimento entity)
		{
			this.SendPropertyChanging();
			entity.UnidadeAtendimento = this;
		}
		
		private void detach_UsuarioUnidadeAtendimentos(UsuarioUnidadeAtendimento entity)
		{
			this.SendPropertyChanging();
			entity.UnidadeAtendimento = null;
		}
		
		private void attach_Revendas(Revenda entity)
		{
			this.SendPropertyChanging();
			entity.UnidadeAtendimento = this;
		}
		
		private void detach_Revendas(Revenda entity)
		{
			this.SendPropertyChanging();
			entity.UnidadeAtendimento = null;
		}
		
		private void attach_PrePropostaDoLojistas(PrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.UnidadeAtendimento = this;
		}
		
		private void detach_PrePropostaDoLojistas(PrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.UnidadeAtendimento = null;
		}
		
		private void attach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.UnidadeAtendimento = this;
		}
		
		private void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.UnidadeAtendimento = null;
		}
		
		private void attach_Associados(Associado entity)
		{
			this.SendPropertyChanging();
			entity.UnidadeAtendimento = this;
		}
		
		private void detach_Associados(Associado entity)
		{
			this.SendPropertyChanging();
			entity.UnidadeAtendimento = null;
		}
	}
}

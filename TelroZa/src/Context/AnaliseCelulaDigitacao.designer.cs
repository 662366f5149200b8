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

	/// <summary>
	/// Classe para AnaliseCelulaDigitacao
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnaliseCelulaDigitacao")]
	public partial class AnaliseCelulaDigitacao : global::DraleVel.Models.IAnaliseCelulaDigitacao, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdProposta;
		
		private System.DateTime _DataCriacao;
		
		private int _IdColaborador;
		
		private string _NumeroCedulaSiac;
		
		private System.Nullable<System.DateTime> _VencimentoCedulaSiac;
		
		private System.Nullable<int> _IdColaboradorAtualizouCadastro;
		
		private System.Nullable<System.DateTime> _DataCadastroAtualizado;
		
		private System.Nullable<int> _IdColaboradorCadastrouOperacao;
		
		private System.Nullable<System.DateTime> _DataOperacaoCadastrada;
		
		private System.Nullable<System.DateTime> _DataDaAprovacaoDeCredito;
		
		private string _Observacao;
		
		private bool _NecessarioContratacaoManual;
		
		private System.Nullable<System.DateTime> _DataDaLiberacaoDeCredito;
		
		private System.Nullable<int> _IdColaboradorQueLiberouCredito;
		
		private EntitySet<AnaliseCelulaDigitacaoAnexo> _AnaliseCelulaDigitacaoAnexos;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<Colaborador> _Colaborador1;
		
		private EntityRef<Colaborador> _Colaborador2;
		
		private EntityRef<Colaborador> _Colaborador3;
		
		private EntityRef<Proposta> _Proposta;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdPropostaChanging(int value);
    partial void OnIdPropostaChanged();
    partial void OnDataCriacaoChanging(System.DateTime value);
    partial void OnDataCriacaoChanged();
    partial void OnIdColaboradorChanging(int value);
    partial void OnIdColaboradorChanged();
    partial void OnNumeroCedulaSiacChanging(string value);
    partial void OnNumeroCedulaSiacChanged();
    partial void OnVencimentoCedulaSiacChanging(System.Nullable<System.DateTime> value);
    partial void OnVencimentoCedulaSiacChanged();
    partial void OnIdColaboradorAtualizouCadastroChanging(System.Nullable<int> value);
    partial void OnIdColaboradorAtualizouCadastroChanged();
    partial void OnDataCadastroAtualizadoChanging(System.Nullable<System.DateTime> value);
    partial void OnDataCadastroAtualizadoChanged();
    partial void OnIdColaboradorCadastrouOperacaoChanging(System.Nullable<int> value);
    partial void OnIdColaboradorCadastrouOperacaoChanged();
    partial void OnDataOperacaoCadastradaChanging(System.Nullable<System.DateTime> value);
    partial void OnDataOperacaoCadastradaChanged();
    partial void OnDataDaAprovacaoDeCreditoChanging(System.Nullable<System.DateTime> value);
    partial void OnDataDaAprovacaoDeCreditoChanged();
    partial void OnObservacaoChanging(string value);
    partial void OnObservacaoChanged();
    partial void OnNecessarioContratacaoManualChanging(bool value);
    partial void OnNecessarioContratacaoManualChanged();
    partial void OnDataDaLiberacaoDeCreditoChanging(System.Nullable<System.DateTime> value);
    partial void OnDataDaLiberacaoDeCreditoChanged();
    partial void OnIdColaboradorQueLiberouCreditoChanging(System.Nullable<int> value);
    partial void OnIdColaboradorQueLiberouCreditoChanged();
    #endregion
		
		public Colaborador ColaboradorAtualizouCadastro
		{
			get { return Colaborador1; }
		}

		public Colaborador ColaboradorCadastrouOperacao
		{
			get { return Colaborador2; }                
		}

		public Colaborador ColaboradorIniciouAnalise
		{
			get{ return Colaborador3; }                
		}

		public Colaborador ColaboradorQueLiberouCredito
		{
			get{ return this.Colaborador; }                
		}
		public AnaliseCelulaDigitacao()
		{
			this._AnaliseCelulaDigitacaoAnexos = new EntitySet<AnaliseCelulaDigitacaoAnexo>(new Action<AnaliseCelulaDigitacaoAnexo>(this.attach_AnaliseCelulaDigitacaoAnexos), new Action<AnaliseCelulaDigitacaoAnexo>(this.detach_AnaliseCelulaDigitacaoAnexos));
			this._Colaborador = default(EntityRef<Colaborador>);
			this._Colaborador1 = default(EntityRef<Colaborador>);
			this._Colaborador2 = default(EntityRef<Colaborador>);
			this._Colaborador3 = default(EntityRef<Colaborador>);
			this._Proposta = default(EntityRef<Proposta>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				if ((this._IdProposta != value))
				{
					if (this._Proposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPropostaChanging(value);
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
					this.OnIdPropostaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataCriacao", DbType="DateTime NOT NULL")]
		public System.DateTime DataCriacao
		{
			get
			{
				return this._DataCriacao;
			}
			set
			{
				if ((this._DataCriacao != value))
				{
					this.OnDataCriacaoChanging(value);
					this.SendPropertyChanging();
					this._DataCriacao = value;
					this.SendPropertyChanged("DataCriacao");
					this.OnDataCriacaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdColaborador", DbType="Int NOT NULL")]
		public int IdColaborador
		{
			get
			{
				return this._IdColaborador;
			}
			set
			{
				if ((this._IdColaborador != value))
				{
					if (this._Colaborador3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdColaboradorChanging(value);
					this.SendPropertyChanging();
					this._IdColaborador = value;
					this.SendPropertyChanged("IdColaborador");
					this.OnIdColaboradorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_NumeroCedulaSiac", DbType="VarChar(50)")]
		public string NumeroCedulaSiac
		{
			get
			{
				return this._NumeroCedulaSiac;
			}
			set
			{
				if ((this._NumeroCedulaSiac != value))
				{
					this.OnNumeroCedulaSiacChanging(value);
					this.SendPropertyChanging();
					this._NumeroCedulaSiac = value;
					this.SendPropertyChanged("NumeroCedulaSiac");
					this.OnNumeroCedulaSiacChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_VencimentoCedulaSiac", DbType="Date")]
		public System.Nullable<System.DateTime> VencimentoCedulaSiac
		{
			get
			{
				return this._VencimentoCedulaSiac;
			}
			set
			{
				if ((this._VencimentoCedulaSiac != value))
				{
					this.OnVencimentoCedulaSiacChanging(value);
					this.SendPropertyChanging();
					this._VencimentoCedulaSiac = value;
					this.SendPropertyChanged("VencimentoCedulaSiac");
					this.OnVencimentoCedulaSiacChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdColaboradorAtualizouCadastro", DbType="Int")]
		public System.Nullable<int> IdColaboradorAtualizouCadastro
		{
			get
			{
				return this._IdColaboradorAtualizouCadastro;
			}
			set
			{
				if ((this._IdColaboradorAtualizouCadastro != value))
				{
					if (this._Colaborador1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdColaboradorAtualizouCadastroChanging(value);
					this.SendPropertyChanging();
					this._IdColaboradorAtualizouCadastro = value;
					this.SendPropertyChanged("IdColaboradorAtualizouCadastro");
					this.OnIdColaboradorAtualizouCadastroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataCadastroAtualizado", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataCadastroAtualizado
		{
			get
			{
				return this._DataCadastroAtualizado;
			}
			set
			{
				if ((this._DataCadastroAtualizado != value))
				{
					this.OnDataCadastroAtualizadoChanging(value);
					this.SendPropertyChanging();
					this._DataCadastroAtualizado = value;
					this.SendPropertyChanged("DataCadastroAtualizado");
					this.OnDataCadastroAtualizadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdColaboradorCadastrouOperacao", DbType="Int")]
		public System.Nullable<int> IdColaboradorCadastrouOperacao
		{
			get
			{
				return this._IdColaboradorCadastrouOperacao;
			}
			set
			{
				if ((this._IdColaboradorCadastrouOperacao != value))
				{
					if (this._Colaborador2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdColaboradorCadastrouOperacaoChanging(value);
					this.SendPropertyChanging();
					this._IdColaboradorCadastrouOperacao = value;
					this.SendPropertyChanged("IdColaboradorCadastrouOperacao");
					this.OnIdColaboradorCadastrouOperacaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataOperacaoCadastrada", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataOperacaoCadastrada
		{
			get
			{
				return this._DataOperacaoCadastrada;
			}
			set
			{
				if ((this._DataOperacaoCadastrada != value))
				{
					this.OnDataOperacaoCadastradaChanging(value);
					this.SendPropertyChanging();
					this._DataOperacaoCadastrada = value;
					this.SendPropertyChanged("DataOperacaoCadastrada");
					this.OnDataOperacaoCadastradaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDaAprovacaoDeCredito", DbType="Date")]
		public System.Nullable<System.DateTime> DataDaAprovacaoDeCredito
		{
			get
			{
				return this._DataDaAprovacaoDeCredito;
			}
			set
			{
				if ((this._DataDaAprovacaoDeCredito != value))
				{
					this.OnDataDaAprovacaoDeCreditoChanging(value);
					this.SendPropertyChanging();
					this._DataDaAprovacaoDeCredito = value;
					this.SendPropertyChanged("DataDaAprovacaoDeCredito");
					this.OnDataDaAprovacaoDeCreditoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Observacao", DbType="VarChar(MAX)")]
		public string Observacao
		{
			get
			{
				return this._Observacao;
			}
			set
			{
				if ((this._Observacao != value))
				{
					this.OnObservacaoChanging(value);
					this.SendPropertyChanging();
					this._Observacao = value;
					this.SendPropertyChanged("Observacao");
					this.OnObservacaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_NecessarioContratacaoManual", DbType="Bit NOT NULL")]
		public bool NecessarioContratacaoManual
		{
			get
			{
				return this._NecessarioContratacaoManual;
			}
			set
			{
				if ((this._NecessarioContratacaoManual != value))
				{
					this.OnNecessarioContratacaoManualChanging(value);
					this.SendPropertyChanging();
					this._NecessarioContratacaoManual = value;
					this.SendPropertyChanged("NecessarioContratacaoManual");
					this.OnNecessarioContratacaoManualChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDaLiberacaoDeCredito", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataDaLiberacaoDeCredito
		{
			get
			{
				return this._DataDaLiberacaoDeCredito;
			}
			set
			{
				if ((this._DataDaLiberacaoDeCredito != value))
				{
					this.OnDataDaLiberacaoDeCreditoChanging(value);
					this.SendPropertyChanging();
					this._DataDaLiberacaoDeCredito = value;
					this.SendPropertyChanged("DataDaLiberacaoDeCredito");
					this.OnDataDaLiberacaoDeCreditoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdColaboradorQueLiberouCredito", DbType="Int")]
		public System.Nullable<int> IdColaboradorQueLiberouCredito
		{
			get
			{
				return this._IdColaboradorQueLiberouCredito;
			}
			set
			{
				if ((this._IdColaboradorQueLiberouCredito != value))
				{
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdColaboradorQueLiberouCreditoChanging(value);
					this.SendPropertyChanging();
					this._IdColaboradorQueLiberouCredito = value;
					this.SendPropertyChanged("IdColaboradorQueLiberouCredito");
					this.OnIdColaboradorQueLiberouCreditoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseCelulaDigitacao_AnaliseCelulaDigitacaoAnexo", Storage="_AnaliseCelulaDigitacaoAnexos", ThisKey="IdProposta", OtherKey="IdAnaliseCelulaDigitacao")]
		public EntitySet<AnaliseCelulaDigitacaoAnexo> AnaliseCelulaDigitacaoAnexos
		{
			get
			{
				return this._AnaliseCelulaDigitacaoAnexos;
			}
			set
			{
				this._AnaliseCelulaDigitacaoAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseCelulaDigitacao", Storage="_Colaborador", ThisKey="IdColaboradorQueLiberouCredito", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.AnaliseCelulaDigitacaos.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.AnaliseCelulaDigitacaos.Add(this);
						this._IdColaboradorQueLiberouCredito = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorQueLiberouCredito = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseCelulaDigitacao1", Storage="_Colaborador1", ThisKey="IdColaboradorAtualizouCadastro", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.AnaliseCelulaDigitacaos1.Remove(this);
					}
					this._Colaborador1.Entity = value;
					if ((value != null))
					{
						value.AnaliseCelulaDigitacaos1.Add(this);
						this._IdColaboradorAtualizouCadastro = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorAtualizouCadastro = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseCelulaDigitacao2", Storage="_Colaborador2", ThisKey="IdColaboradorCadastrouOperacao", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador2
		{
			get
			{
				return this._Colaborador2.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador2.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador2.Entity = null;
						previousValue.AnaliseCelulaDigitacaos2.Remove(this);
					}
					this._Colaborador2.Entity = value;
					if ((value != null))
					{
						value.AnaliseCelulaDigitacaos2.Add(this);
						this._IdColaboradorCadastrouOperacao = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorCadastrouOperacao = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseCelulaDigitacao3", Storage="_Colaborador3", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador3
		{
			get
			{
				return this._Colaborador3.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador3.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador3.Entity = null;
						previousValue.AnaliseCelulaDigitacaos3.Remove(this);
					}
					this._Colaborador3.Entity = value;
					if ((value != null))
					{
						value.AnaliseCelulaDigitacaos3.Add(this);
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						this._IdColaborador = default(int);
					}
					this.SendPropertyChanged("Colaborador3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_AnaliseCelulaDigitacao", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Proposta.Entity = null;
						previousValue.AnaliseCelulaDigitacao = null;
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.AnaliseCelulaDigitacao = this;
						this._IdProposta = value.Id;
					}
					else
					{
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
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
		
		private void attach_AnaliseCelulaDigitacaoAnexos(AnaliseCelulaDigitacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseCelulaDigitacao = this;
		}
		
		private void detach_AnaliseCelulaDigitacaoAnexos(AnaliseCelulaDigitacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseCelulaDigitacao = null;
		}
	}
}
#pragma warning restore 1591

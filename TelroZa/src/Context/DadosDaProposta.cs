/*
 * Holds extra data for one Proposta, keyed by that Proposta's Id, so there is at most one such row
 * per proposal; it can also point at a RegimeDeCriacao. Most columns are nullable: Safra of up to
 * nine characters, Prazo and Carencia as ints, and Raca, Idade and
 * JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare as unbounded text. Each foreign key is
 * stored both as a raw Id and as an EntityRef. The association setters keep these matching and
 * update the other side, while the raw Id setters throw once the matching reference is loaded or
 * assigned.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DadosDaProposta")]
	public class DadosDaProposta : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// This is both the primary key and the foreign key to Proposta, which is what limits each
		/// proposal to one row here.
		/// </summary>
		private int _IdProposta;
		
		private System.Nullable<int> _IdRegimeDeCriacao;
		
		private string _Safra;
		
		private string _JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare;
		
		private System.Nullable<int> _Prazo;
		
		private System.Nullable<int> _Carencia;
		
		private string _Raca;
		
		private string _Idade;

		private EntityRef<Proposta> _Proposta;

		private EntityRef<RegimeDeCriacao> _RegimeDeCriacao;

		public DadosDaProposta()
		{
			this._Proposta = default(EntityRef<Proposta>);
			this._RegimeDeCriacao = default(EntityRef<RegimeDeCriacao>);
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
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdRegimeDeCriacao", DbType="Int")]
		public System.Nullable<int> IdRegimeDeCriacao
		{
			get
			{
				return this._IdRegimeDeCriacao;
			}
			set
			{
				// Comparison is on nullable ints: null against 5 differs, and null against null is
				// equal, so clearing an already null value raises no events.
				if ((this._IdRegimeDeCriacao != value))
				{
					if (this._RegimeDeCriacao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdRegimeDeCriacao = value;
					this.SendPropertyChanged("IdRegimeDeCriacao");
				}
			}
		}
		
		/// <summary>
		/// The column holds nine characters at most; the setter does not check length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Safra", DbType="VarChar(9)")]
		public string Safra
		{
			get
			{
				return this._Safra;
			}
			set
			{
				if ((this._Safra != value))
				{
					this.SendPropertyChanging();
					this._Safra = value;
					this.SendPropertyChanged("Safra");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare", DbType="VarChar(MAX)")]
		public string JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare
		{
			get
			{
				return this._JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare;
			}
			set
			{
				if ((this._JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare != value))
				{
					this.SendPropertyChanging();
					this._JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare = value;
					this.SendPropertyChanged("JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Prazo", DbType="Int")]
		public System.Nullable<int> Prazo
		{
			get
			{
				return this._Prazo;
			}
			set
			{
				if ((this._Prazo != value))
				{
					this.SendPropertyChanging();
					this._Prazo = value;
					this.SendPropertyChanged("Prazo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Carencia", DbType="Int")]
		public System.Nullable<int> Carencia
		{
			get
			{
				return this._Carencia;
			}
			set
			{
				if ((this._Carencia != value))
				{
					this.SendPropertyChanging();
					this._Carencia = value;
					this.SendPropertyChanged("Carencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Raca", DbType="VarChar(MAX)")]
		public string Raca
		{
			get
			{
				return this._Raca;
			}
			set
			{
				if ((this._Raca != value))
				{
					this.SendPropertyChanging();
					this._Raca = value;
					this.SendPropertyChanged("Raca");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Idade", DbType="VarChar(MAX)")]
		public string Idade
		{
			get
			{
				return this._Idade;
			}
			set
			{
				if ((this._Idade != value))
				{
					this.SendPropertyChanging();
					this._Idade = value;
					this.SendPropertyChanged("Idade");
				}
			}
		}
		
		/// <summary>
		/// A one-to-one link: the other side has a single DadosDaProposta property rather than a
		/// collection. This setter clears that property on the old Proposta and points it at this
		/// row on the new one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_DadosDaProposta", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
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
						// Cleared first so that, if the old Proposta's setter calls back here with
						// null, the guard sees no change and stops instead of looping.
						this._Proposta.Entity = null;
						previousValue.DadosDaProposta = null;
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.DadosDaProposta = this;
						// Copies the key into the backing field, bypassing IdProposta's setter,
						// which would throw because the reference is now assigned. Example:
						// attaching to a Proposta with Id 12 sets IdProposta to 12.
						this._IdProposta = value.Id;
					}
					else
					{
						// Detaching leaves the key at 0, since IdProposta is a non-nullable int.
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RegimeDeCriacao_DadosDaProposta", Storage="_RegimeDeCriacao", ThisKey="IdRegimeDeCriacao", OtherKey="Id", IsForeignKey=true)]
		public RegimeDeCriacao RegimeDeCriacao
		{
			get
			{
				return this._RegimeDeCriacao.Entity;
			}
			set
			{
				// Same pattern as Proposta, but the other side is a DadosDaPropostas collection,
				// so many rows may share one RegimeDeCriacao.
				RegimeDeCriacao previousValue = this._RegimeDeCriacao.Entity;
				if (((previousValue != value) 
							|| (this._RegimeDeCriacao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RegimeDeCriacao.Entity = null;
						previousValue.DadosDaPropostas.Remove(this);
					}
					this._RegimeDeCriacao.Entity = value;
					if ((value != null))
					{
						value.DadosDaPropostas.Add(this);
						this._IdRegimeDeCriacao = value.Id;
					}
					else
					{
						// Unlike the int keys, this one can go back to null, so removing the
						// RegimeDeCriacao stores null instead of 0.
						this._IdRegimeDeCriacao = default(Nullable<int>);
					}
					this.SendPropertyChanged("RegimeDeCriacao");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every setter calls this before the field changes, so a subscriber still sees the old
		/// value when the event fires.
		/// </summary>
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

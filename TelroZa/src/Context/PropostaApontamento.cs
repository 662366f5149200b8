/*
 * Maps one row of dbo.PropostaApontamento for LINQ to SQL, linking a Proposta and an Apontamento
 * and optionally a Colaborador. Each scalar setter raises PropertyChanging before the write and
 * PropertyChanged after it, and only when the value differs. Each foreign key exists twice, as an
 * integer column and as an EntityRef. The association setters write the key column themselves and
 * move this row between the other side's PropostaApontamentos collections. The key setters throw
 * once the matching reference has been loaded or assigned.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PropostaApontamento")]
	public class PropostaApontamento : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every changing notification; its empty property name means handlers are not
		/// told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProposta;
		
		private int _IdApontamento;
		
		private System.Nullable<int> _IdColaborador;
		
		/// <summary>
		/// Each EntityRef holds the entity whose key is copied into the matching Id field, once
		/// loaded from the database or assigned.
		/// </summary>
		private EntityRef<Apontamento> _Apontamento;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<Proposta> _Proposta;
		
		public PropostaApontamento()
		{
			this._Apontamento = default(EntityRef<Apontamento>);
			this._Colaborador = default(EntityRef<Colaborador>);
			this._Proposta = default(EntityRef<Proposta>);
		}
		
		/// <summary>
		/// Identity column: the database assigns the value, and AutoSync.OnInsert reads it back
		/// into Id after insert, so a new instance holds 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Equal values are ignored, so no notification is raised and the row is not marked
				// as changed.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProposta", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Once Proposta is loaded or assigned, the key must change through that
					// reference, because a raw key change here would disagree with the referenced
					// entity.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdApontamento", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdApontamento
		{
			get
			{
				return this._IdApontamento;
			}
			set
			{
				if ((this._IdApontamento != value))
				{
					if (this._Apontamento.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdApontamento = value;
					this.SendPropertyChanged("IdApontamento");
				}
			}
		}
		
		/// <summary>
		/// Nullable because the Colaborador link is optional; null means no Colaborador.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaborador", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdColaborador
		{
			get
			{
				return this._IdColaborador;
			}
			set
			{
				if ((this._IdColaborador != value))
				{
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaborador = value;
					this.SendPropertyChanged("IdColaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Apontamento_PropostaApontamento", Storage="_Apontamento", ThisKey="IdApontamento", OtherKey="Id", IsForeignKey=true)]
		public Apontamento Apontamento
		{
			get
			{
				return this._Apontamento.Entity;
			}
			set
			{
				Apontamento previousValue = this._Apontamento.Entity;
				// Proceeds for a different entity, or for any value while the reference was never
				// loaded or assigned, so even a first null assignment marks it assigned.
				if (((previousValue != value) 
							|| (this._Apontamento.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before the row leaves the old Apontamento's
					// collection, so a call back into this setter from that removal finds no
					// previous value.
					if ((previousValue != null))
					{
						this._Apontamento.Entity = null;
						previousValue.PropostaApontamentos.Remove(this);
					}
					this._Apontamento.Entity = value;
					if ((value != null))
					{
						value.PropostaApontamentos.Add(this);
						// Writes the field directly, because the IdApontamento setter would throw
						// now that the reference is assigned. For example, an Apontamento with Id
						// 12 sets IdApontamento to 12.
						this._IdApontamento = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0.
						this._IdApontamento = default(int);
					}
					this.SendPropertyChanged("Apontamento");
				}
			}
		}
		
		/// <summary>
		/// Joins on the Colaborador's IdUsuario rather than on an Id column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_PropostaApontamento", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.PropostaApontamentos.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.PropostaApontamentos.Add(this);
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						// Unlike the other two keys, this one returns to null, not 0, when the
						// reference is cleared.
						this._IdColaborador = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_PropostaApontamento", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.PropostaApontamentos.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.PropostaApontamentos.Add(this);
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
		
		/// <summary>
		/// Called before every field write, so a change tracker can record original values first.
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

/*
 * Maps a row of dbo.DeclaracaoDeResponsabilidadeAmbiental keyed by the Id of a Cidade, so each
 * city has at most one such row; it also carries optional Complemento text and a CaminhoDoArquivo
 * string. The Cidade property and the IdCidade key are kept in step. Assigning a Cidade copies its
 * Id and sets the city's single back-reference, while writing IdCidade directly throws once a
 * Cidade is loaded or assigned. Setters raise PropertyChanging and PropertyChanged only when the
 * value actually changes.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DeclaracaoDeResponsabilidadeAmbiental")]
	public class DeclaracaoDeResponsabilidadeAmbiental : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdCidade;
		
		private string _Complemento;
		
		private string _CaminhoDoArquivo;

		private EntityRef<Cidade> _Cidade;

		public DeclaracaoDeResponsabilidadeAmbiental()
		{
			this._Cidade = default(EntityRef<Cidade>);
		}

		/// <summary>
		/// This is the primary key and the foreign key at once. It is not database-generated, so
		/// whatever value it holds, 0 by default, is what gets inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdCidade", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Complemento", DbType="VarChar(MAX)")]
		public string Complemento
		{
			get
			{
				return this._Complemento;
			}
			set
			{
				if ((this._Complemento != value))
				{
					this.SendPropertyChanging();
					this._Complemento = value;
					this.SendPropertyChanged("Complemento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_CaminhoDoArquivo", DbType="VarChar(MAX)")]
		public string CaminhoDoArquivo
		{
			get
			{
				return this._CaminhoDoArquivo;
			}
			set
			{
				if ((this._CaminhoDoArquivo != value))
				{
					this.SendPropertyChanging();
					this._CaminhoDoArquivo = value;
					this.SendPropertyChanged("CaminhoDoArquivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_DeclaracaoDeResponsabilidadeAmbiental", Storage="_Cidade", ThisKey="IdCidade", OtherKey="Id", IsForeignKey=true)]
		public Cidade Cidade
		{
			get
			{
				return this._Cidade.Entity;
			}
			set
			{
				Cidade previousValue = this._Cidade.Entity;
				// The second condition makes the first assignment run even when old and new are
				// both null.
				if (((previousValue != value) 
							|| (this._Cidade.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before touching the old city, so a callback from its property
						// setter finds no change here and returns.
						this._Cidade.Entity = null;
						previousValue.DeclaracaoDeResponsabilidadeAmbiental = null;
					}
					this._Cidade.Entity = value;
					if ((value != null))
					{
						value.DeclaracaoDeResponsabilidadeAmbiental = this;
						this._IdCidade = value.Id;
					}
					else
					{
						// Removing the Cidade sets the key to 0, as the column cannot hold null.
						this._IdCidade = default(int);
					}
					this.SendPropertyChanged("Cidade");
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

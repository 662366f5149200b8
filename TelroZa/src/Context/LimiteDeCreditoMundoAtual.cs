/*
 * Maps rows of dbo.LimiteDeCreditoMundoAtual: a document string, a risk text, three money amounts,
 * an integer resource type and a pre-approval flag, with no links to other entities. Every setter
 * follows one pattern. It compares the values, and only on a difference raises PropertyChanging,
 * stores the value, then raises PropertyChanged with the property's name. The class does no
 * calculation or validation of its own. Lengths, non-null rules and decimal precision are declared
 * in the column mappings and are not checked by the setters.
 */
namespace TelroZa.Context
{
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LimiteDeCreditoMundoAtual")]
	public class LimiteDeCreditoMundoAtual : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Documento;
		
		private string _Risco;
		
		private decimal _ValorDoLimite;
		
		private decimal _ValorUtilizadoDoLimite;
		
		private int _TipoDeRecurso;
		
		private bool _PreAprovado;
		
		private decimal _ValorTotalDisponivel;

		public LimiteDeCreditoMundoAtual()
		{
		}

		/// <summary>
		/// The database fills Id on insert and AutoSync.OnInsert copies it back into _Id.
		/// UpdateCheck.Never keeps this column, like every column here, out of optimistic
		/// concurrency checks on update.
		/// </summary>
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
		
		/// <summary>
		/// The setter accepts null and any length. The 18-character limit and CanBeNull=false exist
		/// only in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Documento", DbType="VarChar(18) NOT NULL", CanBeNull=false)]
		public string Documento
		{
			get
			{
				return this._Documento;
			}
			set
			{
				// String != compares contents, so assigning an equal but separate string raises no
				// events.
				if ((this._Documento != value))
				{
					this.SendPropertyChanging();
					this._Documento = value;
					this.SendPropertyChanged("Documento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Risco", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string Risco
		{
			get
			{
				return this._Risco;
			}
			set
			{
				if ((this._Risco != value))
				{
					this.SendPropertyChanging();
					this._Risco = value;
					this.SendPropertyChanged("Risco");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) gives the column two fractional digits, while the setter stores whatever
		/// decimal it receives.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorDoLimite", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorDoLimite
		{
			get
			{
				return this._ValorDoLimite;
			}
			set
			{
				if ((this._ValorDoLimite != value))
				{
					this.SendPropertyChanging();
					this._ValorDoLimite = value;
					this.SendPropertyChanged("ValorDoLimite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorUtilizadoDoLimite", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorUtilizadoDoLimite
		{
			get
			{
				return this._ValorUtilizadoDoLimite;
			}
			set
			{
				if ((this._ValorUtilizadoDoLimite != value))
				{
					this.SendPropertyChanging();
					this._ValorUtilizadoDoLimite = value;
					this.SendPropertyChanged("ValorUtilizadoDoLimite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TipoDeRecurso", DbType="Int NOT NULL")]
		public int TipoDeRecurso
		{
			get
			{
				return this._TipoDeRecurso;
			}
			set
			{
				if ((this._TipoDeRecurso != value))
				{
					this.SendPropertyChanging();
					this._TipoDeRecurso = value;
					this.SendPropertyChanged("TipoDeRecurso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PreAprovado", DbType="Bit NOT NULL")]
		public bool PreAprovado
		{
			get
			{
				return this._PreAprovado;
			}
			set
			{
				if ((this._PreAprovado != value))
				{
					this.SendPropertyChanging();
					this._PreAprovado = value;
					this.SendPropertyChanged("PreAprovado");
				}
			}
		}
		
		/// <summary>
		/// This is stored as its own column. Nothing in this class derives it from ValorDoLimite
		/// and ValorUtilizadoDoLimite, so changing either of those does not update it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorTotalDisponivel", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorTotalDisponivel
		{
			get
			{
				return this._ValorTotalDisponivel;
			}
			set
			{
				if ((this._ValorTotalDisponivel != value))
				{
					this.SendPropertyChanging();
					this._ValorTotalDisponivel = value;
					this.SendPropertyChanged("ValorTotalDisponivel");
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
			// A new PropertyChangedEventArgs carrying the property name is built on each call, and
			// nothing is raised when no handler is attached.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

/*
 * Maps a row of dbo.DisponivelParaLiberacao for LINQ to SQL: a database-generated Id, a
 * ContaCorrente code of up to ten characters and a decimal Valor with two decimal places. Setters
 * raise PropertyChanging, write the field and raise PropertyChanged, and skip all three when the
 * value is unchanged. No column is used for concurrency checks.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DisponivelParaLiberacao")]
	public class DisponivelParaLiberacao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _ContaCorrente;
		
		private decimal _Valor;
		
		public DisponivelParaLiberacao()
		{
		}
		
		/// <summary>
		/// The database assigns this, and AutoSync.OnInsert reads it back after insert, so an
		/// unsaved object holds 0.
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
		/// The NOT NULL and ten-character limits come from the mapping only; the setter accepts
		/// null or longer text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ContaCorrente", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string ContaCorrente
		{
			get
			{
				return this._ContaCorrente;
			}
			set
			{
				if ((this._ContaCorrente != value))
				{
					this.SendPropertyChanging();
					this._ContaCorrente = value;
					this.SendPropertyChanged("ContaCorrente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Valor", DbType="Decimal(18,2) NOT NULL")]
		public decimal Valor
		{
			get
			{
				return this._Valor;
			}
			set
			{
				// Decimal equality ignores trailing zeros, so replacing 1.5 with 1.50 raises no
				// events.
				if ((this._Valor != value))
				{
					this.SendPropertyChanging();
					this._Valor = value;
					this.SendPropertyChanged("Valor");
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

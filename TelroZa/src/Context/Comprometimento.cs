/*
 * Maps one row of the dbo.Comprometimento table for LINQ to SQL: an identity key, a name, a
 * ContaCorrente code of up to ten characters and two decimal balances. Each setter compares the
 * new value with the stored one. Only when they differ does it raise PropertyChanging, write the
 * field and then raise PropertyChanged with the property's name, so a DataContext can record the
 * old value before it is overwritten. No column takes part in optimistic concurrency checks,
 * because every mapping sets UpdateCheck.Never.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Comprometimento")]
	public class Comprometimento : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is allocated once and shared by every setter for each PropertyChanging
		/// event, so that event does not identify which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private string _ContaCorrente;
		
		private decimal _SaldoAvalista;
		
		private decimal _Saldo;
		
		public Comprometimento()
		{
		}
		
		/// <summary>
		/// The database assigns this identity value, and AutoSync.OnInsert makes LINQ to SQL copy
		/// it back into _Id after an insert. A new object therefore reads 0 until it is submitted.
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
		/// The mapping says NOT NULL, but the setter accepts null without complaint.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_SaldoAvalista", DbType="Decimal(18,2) NOT NULL")]
		public decimal SaldoAvalista
		{
			get
			{
				return this._SaldoAvalista;
			}
			set
			{
				if ((this._SaldoAvalista != value))
				{
					this.SendPropertyChanging();
					this._SaldoAvalista = value;
					this.SendPropertyChanged("SaldoAvalista");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Saldo", DbType="Decimal(18,2) NOT NULL")]
		public decimal Saldo
		{
			get
			{
				return this._Saldo;
			}
			set
			{
				if ((this._Saldo != value))
				{
					this.SendPropertyChanging();
					this._Saldo = value;
					this.SendPropertyChanged("Saldo");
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

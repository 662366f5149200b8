/*
 * Maps the dbo.ChequeDevolvido table for LINQ to SQL. It holds a database-generated identity key,
 * a required account string of up to 10 characters and a required count. Each setter raises
 * PropertyChanging and PropertyChanged only when the new value differs, which lets a DataContext
 * track edits.
 */
#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ChequeDevolvido")]
	public class ChequeDevolvido : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared, empty-named argument reused for every PropertyChanging event this class raises.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _ContaCorrente;
		
		private int _Quantidade;
		
		public ChequeDevolvido()
		{
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert: the database assigns Id when the row is inserted,
		/// and LINQ to SQL reads it back into this property afterwards. A new object therefore
		/// reports 0 until it is submitted.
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
		/// The mapping declares the column non-nullable, but the setter itself accepts null; the
		/// 10-character limit applies in the database, not here.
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
		
		/// <summary>
		/// A non-nullable int, so a new object holds 0 until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Quantidade", DbType="Int NOT NULL")]
		public int Quantidade
		{
			get
			{
				return this._Quantidade;
			}
			set
			{
				if ((this._Quantidade != value))
				{
					this.SendPropertyChanging();
					this._Quantidade = value;
					this.SendPropertyChanged("Quantidade");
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
		
		/// <summary>
		/// Allocates new event arguments carrying the changed property's name.
		/// </summary>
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

/*
 * Maps rows of the Log table, each holding a date, a free-text Acao and an optional Ip string
 * under a database-generated Id. Each setter raises change events only when its value differs.
 */
namespace TelroZa.Context
{
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System;
	
	/// <summary>
	/// The brackets quote the table name for SQL Server, so Log is read as a plain identifier in
	/// the SQL that LINQ to SQL sends.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.[Log]")]
	public class Log : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.DateTime _Data;
		
		private string _Acao;
		
		private string _Ip;

		public Log()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Data", DbType="DateTime NOT NULL")]
		public System.DateTime Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				// DateTime equality compares ticks, so a value that differs only by a fraction of
				// a second still counts as a change.
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) puts no length limit on Acao, and CanBeNull=false marks it as required in
		/// the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Acao", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Acao
		{
			get
			{
				return this._Acao;
			}
			set
			{
				if ((this._Acao != value))
				{
					this.SendPropertyChanging();
					this._Acao = value;
					this.SendPropertyChanged("Acao");
				}
			}
		}
		
		/// <summary>
		/// Neither the DbType nor CanBeNull marks this column as required, so Ip may be left null
		/// when a row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Ip", DbType="VarChar(45)")]
		public string Ip
		{
			get
			{
				return this._Ip;
			}
			set
			{
				if ((this._Ip != value))
				{
					this.SendPropertyChanging();
					this._Ip = value;
					this.SendPropertyChanged("Ip");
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

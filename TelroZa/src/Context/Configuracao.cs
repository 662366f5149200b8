/*
 * Maps a row of dbo.Configuracao for LINQ to SQL as a string pair keyed by a database-generated
 * Id: Chave, limited to 200 characters, and Valor, an unbounded text column. Setters raise
 * PropertyChanging before writing a field and PropertyChanged after it. They raise nothing when
 * the assigned value equals the current one, and strings compare by content here, so assigning an
 * equal copy does nothing.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Configuracao")]
	public class Configuracao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Chave;
		
		private string _Valor;
		
		public Configuracao()
		{
		}
		
		/// <summary>
		/// The database fills this in on insert and AutoSync.OnInsert copies it back, so a new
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Chave", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string Chave
		{
			get
			{
				return this._Chave;
			}
			set
			{
				if ((this._Chave != value))
				{
					this.SendPropertyChanging();
					this._Chave = value;
					this.SendPropertyChanged("Chave");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Valor", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Valor
		{
			get
			{
				return this._Valor;
			}
			set
			{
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
		
		/// <summary>
		/// Virtual so a subclass can hook or replace notification; the null check skips the call
		/// when nobody has subscribed.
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

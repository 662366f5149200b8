/*
 * Maps dbo.TipoDeLimite for LINQ to SQL as a flat row with a generated Id, a required text
 * Identificacao and an integer TipoDeRecurso, with no references to other tables. Setters raise
 * change events around each write, like the other entities. The MetadataType attribute points
 * DataAnnotations at TipoDeLimiteMetadata for display labels.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;
using System.ComponentModel.DataAnnotations;

namespace TelroZa.Context
{
	[Table(Name="dbo.TipoDeLimite")]
	[MetadataType(typeof(TipoDeLimiteMetadata))]
	public class TipoDeLimite : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name, reused for every PropertyChanging
		/// raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Identificacao;
		
		private int _TipoDeRecurso;
		
		public TipoDeLimite()
		{
		}
		
		/// <summary>
		/// Generated by the database and read back after insert. UpdateCheck.Never on every column
		/// keeps them all out of concurrency checks.
		/// </summary>
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		/// Limited to 50 characters and mapped non-null; the setter itself does no length or null
		/// check.
		/// </summary>
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Identificacao", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Identificacao
		{
			get
			{
				return this._Identificacao;
			}
			set
			{
				if ((this._Identificacao != value))
				{
					this.SendPropertyChanging();
					this._Identificacao = value;
					this.SendPropertyChanged("Identificacao");
				}
			}
		}
		
		/// <summary>
		/// Stored as a bare int, with no enum or association mapped here.
		/// </summary>
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_TipoDeRecurso", DbType="Int NOT NULL")]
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
	
	/// <summary>
	/// Read only for its attributes. Its properties are matched to TipoDeLimite's by name and never
	/// hold data, so renaming one side drops that label without any error.
	/// </summary>
	public sealed class TipoDeLimiteMetadata
	{
		
		[Display(Name="Identificação")]
		public string Identificacao
		{
			get;
			set;
		}
		
		[Display(Name="Tipo de recurso")]
		public int TipoDeRecurso
		{
			get;
			set;
		}
	}
}

/*
 * Maps rows of dbo.Beneficiario to a LINQ to SQL entity whose setters raise PropertyChanging
 * before and PropertyChanged after each real change, so the change tracker records only actual
 * edits. Its one relationship is one-to-many to TermoDeQuitacao through IdBeneficiario, kept in
 * step by the attach and detach handlers. The MetadataType attribute makes display labels for some
 * properties come from BeneficiarioMetadata, not from attributes on this class.
 */
namespace TelroZa.Context {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Data.SqlClient;
	using System.Transactions;
	using System.ComponentModel.DataAnnotations;

	[Table(Name="dbo.Beneficiario")]
	[MetadataType(typeof(BeneficiarioMetadata))]
	public class Beneficiario : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private string _Documento;
		
		private string _Endereco;
		
		/// <summary>
		/// Plain text column for the city name, not a reference to a Cidade entity.
		/// </summary>
		private string _Cidade;
		
		private string _Cep;
		
		private int _TipoDocumento;
		
		private string _Bairro;
		
		private EntitySet<TermoDeQuitacao> _TermoDeQuitacaos;

		public Beneficiario()
		{
			// The set's handlers set or clear each TermoDeQuitacao's Beneficiario as items are
			// added or removed.
			this._TermoDeQuitacaos = new EntitySet<TermoDeQuitacao>(new Action<TermoDeQuitacao>(this.attach_TermoDeQuitacaos), new Action<TermoDeQuitacao>(this.detach_TermoDeQuitacaos));
		}
		
		/// <summary>
		/// Identity key: the database assigns it on insert and AutoSync.OnInsert reads it back into
		/// Id after submit, so a new object holds 0 until then.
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

		[Column(UpdateCheck = UpdateCheck.Never, Storage = "_Nome", DbType = "VarChar(255) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// Documento allows 20 characters while Nome, Endereco and Cidade allow 255; the setter
		/// does not check length.
		/// </summary>
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Documento", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string Documento
		{
			get
			{
				return this._Documento;
			}
			set
			{
				if ((this._Documento != value))
				{
					this.SendPropertyChanging();
					this._Documento = value;
					this.SendPropertyChanged("Documento");
				}
			}
		}
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Endereco", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string Endereco
		{
			get
			{
				return this._Endereco;
			}
			set
			{
				if ((this._Endereco != value))
				{
					this.SendPropertyChanging();
					this._Endereco = value;
					this.SendPropertyChanged("Endereco");
				}
			}
		}
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Cidade", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string Cidade
		{
			get
			{
				return this._Cidade;
			}
			set
			{
				if ((this._Cidade != value))
				{
					this.SendPropertyChanging();
					this._Cidade = value;
					this.SendPropertyChanged("Cidade");
				}
			}
		}
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Cep", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string Cep
		{
			get
			{
				return this._Cep;
			}
			set
			{
				if ((this._Cep != value))
				{
					this.SendPropertyChanging();
					this._Cep = value;
					this.SendPropertyChanged("Cep");
				}
			}
		}
		
		/// <summary>
		/// Stored as a bare int with no range check in this class.
		/// </summary>
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_TipoDocumento", DbType="Int NOT NULL")]
		public int TipoDocumento
		{
			get
			{
				return this._TipoDocumento;
			}
			set
			{
				if ((this._TipoDocumento != value))
				{
					this.SendPropertyChanging();
					this._TipoDocumento = value;
					this.SendPropertyChanged("TipoDocumento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Bairro", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string Bairro
		{
			get
			{
				return this._Bairro;
			}
			set
			{
				if ((this._Bairro != value))
				{
					this.SendPropertyChanging();
					this._Bairro = value;
					this.SendPropertyChanged("Bairro");
				}
			}
		}
		
		/// <summary>
		/// Assign replaces the set's contents, triggering detach for items removed and attach for
		/// items added.
		/// </summary>
		[global::System.Data.Linq.Mapping.Association(Name="Beneficiario_TermoDeQuitacao", Storage="_TermoDeQuitacaos", ThisKey="Id", OtherKey="IdBeneficiario")]
		public EntitySet<TermoDeQuitacao> TermoDeQuitacaos
		{
			get
			{
				return this._TermoDeQuitacaos;
			}
			set
			{
				this._TermoDeQuitacaos.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses the shared empty-name arguments, so listeners learn that something is about to
		/// change but not which property.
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
		
		#region Attachment handlers
		/// <summary>
		/// Points the added TermoDeQuitacao at this Beneficiario after raising PropertyChanging
		/// here.
		/// </summary>
		private void attach_TermoDeQuitacaos(TermoDeQuitacao entity)
		{
			this.SendPropertyChanging();
			entity.Beneficiario = this;
		}
		
		/// <summary>
		/// Clears the removed TermoDeQuitacao's Beneficiario reference.
		/// </summary>
		private void detach_TermoDeQuitacaos(TermoDeQuitacao entity)
		{
			this.SendPropertyChanging();
			entity.Beneficiario = null;
		}
		#endregion
	}
}

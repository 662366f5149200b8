#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Arquivo")]
	public partial class Arquivo : ParceiroRural.Domain.GerenciamentoDeArquivo.IArquivoDeReferencia, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAnexo;
	    public byte[] Binario { get; set; }
		
		private EntityRef<Anexo> _Anexo;
        #region IArquivoDeReferencia

	    int ParceiroRural.Domain.GerenciamentoDeArquivo.IArquivoDeReferencia.Id => this.IdAnexo;

	    string ParceiroRural.Domain.GerenciamentoDeArquivo.IArquivoDeReferencia.Nome => this.Anexo.NomeArquivo;

	    string ParceiroRural.Domain.GerenciamentoDeArquivo.IArquivoDeReferencia.ContentType => this.Anexo.ContentType;

	    string ParceiroRural.Domain.GerenciamentoDeArquivo.IArquivoDeReferencia.Pasta => "Arquivo";

	    public string Prefixo => "Arquivo_";

	    byte[] ParceiroRural.Domain.GerenciamentoDeArquivo.IArquivoDeReferencia.Binario
	    {
	        get { return Binario; }
	        set { Binario = value; }
	    }

        #endregion

        #region Extensibility Method Definitions
        partial void OnCreated();
		partial void OnIdAnexoChanging(int value);
		partial void OnIdAnexoChanged();
		#endregion
		
		public Arquivo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAnexo
		{
			get
			{
				return this._IdAnexo;
			}
			set
			{
				if ((this._IdAnexo != value))
				{
					if (this._Anexo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAnexoChanging(value);
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
					this.OnIdAnexoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_Arquivo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo.Entity;
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Anexo.Entity = null;
						previousValue.Arquivo = null;
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.Arquivo = this;
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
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
#pragma warning restore 1591

/*
 * Maps rows of the dbo.ArquivoKit table to objects that LINQ to SQL tracks, keyed by IdKit, which
 * is also the foreign key to one Kit. The Kit property and the IdKit column are kept in step:
 * assigning a Kit copies its IdProposta into IdKit and sets that Kit's back-reference to this
 * object. The class also serves as an IArquivoDeReferencia, reading file name and content type
 * from the linked Kit and holding the file bytes in Binario.
 */
namespace TelroZa.Context {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using ParceiroRural.Domain.GerenciamentoDeArquivo;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArquivoKit")]
	public class ArquivoKit : IArquivoDeReferencia, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdKit;
		
		private EntityRef<Kit> _Kit;
		
		/// <summary>
		/// Has no Column attribute, so attribute mapping neither loads nor saves these bytes; they
		/// live only on this object in memory.
		/// </summary>
		public byte[] Binario { get; set; }

		public ArquivoKit()
		{
			this._Kit = default(EntityRef<Kit>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdKit", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdKit
		{
			get
			{
				return this._IdKit;
			}
			set
			{
				if ((this._IdKit != value))
				{
					// Once a Kit is loaded or assigned, the key may only change through the Kit
					// property, which rewrites it; changing it here throws instead.
					if (this._Kit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdKit = value;
					this.SendPropertyChanged("IdKit");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Kit_ArquivoKit", Storage="_Kit", ThisKey="IdKit", OtherKey="IdProposta", IsForeignKey=true)]
		public Kit Kit
		{
			get
			{
				return this._Kit.Entity;
			}
			set
			{
				Kit previousValue = this._Kit.Entity;
				if (((previousValue != value) 
							|| (this._Kit.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Kit.Entity = null;
						previousValue.ArquivoKit = null;
					}
					this._Kit.Entity = value;
					if ((value != null))
					{
						value.ArquivoKit = this;
						// For a Kit with IdProposta 7, IdKit becomes 7 without raising its own
						// change events.
						this._IdKit = value.IdProposta;
					}
					else
					{
						this._IdKit = default(int);
					}
					this.SendPropertyChanged("Kit");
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

		int IArquivoDeReferencia.Id
		{
			get { return this.IdKit; }
		}

		string IArquivoDeReferencia.Nome
		{
			// Reads through the linked Kit, so the Kit must be loaded or assigned before this is
			// used.
			get { return this.Kit.NomeArquivo; }
		}
		string IArquivoDeReferencia.ContentType
		{
			get { return this.Kit.ContentType; }
		}
		string IArquivoDeReferencia.Pasta
		{
			get { return "ArquivoKit"; }
		}

		public string Prefixo
		{
			get { return "ArquivoKit_"; }
		}
		byte[] IArquivoDeReferencia.Binario
		{
			get { return this.Binario; }
			set { this.Binario = value; }
		}
	}
}

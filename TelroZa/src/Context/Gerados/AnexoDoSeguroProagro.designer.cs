namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnexoDoSeguroProagro")]
	public partial class AnexoDoSeguroProagro : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdSeguroProagro;
		
		private int _IdAnexo;
		
		private int _LocalDeUso;
		
		private int _Versao;
		
		private bool _Historico;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<SeguroProagro> _SeguroProagro;
		
		public AnexoDoSeguroProagro()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._SeguroProagro = default(EntityRef<SeguroProagro>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdSeguroProagro", DbType="Int NOT NULL")]
		public int IdSeguroProagro
		{
			get
			{
				return this._IdSeguroProagro;
			}
			set
			{
				if ((this._IdSeguroProagro != value))
				{
					if (this._SeguroProagro.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSeguroProagro = value;
					this.SendPropertyChanged("IdSeguroProagro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int NOT NULL")]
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
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_LocalDeUso", DbType="Int NOT NULL")]
		public int LocalDeUso
		{
			get
			{
				return this._LocalDeUso;
			}
			set
			{
				if ((this._LocalDeUso != value))
				{
					this.SendPropertyChanging();
					this._LocalDeUso = value;
					this.SendPropertyChanged("LocalDeUso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Versao", DbType="Int NOT NULL")]
		public int Versao
		{
			get
			{
				return this._Versao;
			}
			set
			{
				if ((this._Versao != value))
				{
					this.SendPropertyChanging();
					this._Versao = value;
					this.SendPropertyChanged("Versao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Historico", DbType="Bit NOT NULL")]
		public bool Historico
		{
			get
			{
				return this._Historico;
			}
			set
			{
				if ((this._Historico != value))
				{
					this.SendPropertyChanging();
					this._Historico = value;
					this.SendPropertyChanged("Historico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnexoDoSeguroProagro", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.AnexoDoSeguroProagros.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.AnexoDoSeguroProagros.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SeguroProagro_AnexoDoSeguroProagro", Storage="_SeguroProagro", ThisKey="IdSeguroProagro", OtherKey="IdProposta", IsForeignKey=true)]
		public SeguroProagro SeguroProagro
		{
			get
			{
				return this._SeguroProagro.Entity;
			}
			set
			{
				SeguroProagro previousValue = this._SeguroProagro.Entity;
				if (((previousValue != value) 
							|| (this._SeguroProagro.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SeguroProagro.Entity = null;
						previousValue.AnexoDoSeguroProagros.Remove(this);
					}
					this._SeguroProagro.Entity = value;
					if ((value != null))
					{
						value.AnexoDoSeguroProagros.Add(this);
						this._IdSeguroProagro = value.IdProposta;
					}
					else
					{
						this._IdSeguroProagro = default(int);
					}
					this.SendPropertyChanged("SeguroProagro");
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

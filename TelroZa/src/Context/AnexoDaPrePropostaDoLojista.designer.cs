#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnexoDaPrePropostaDoLojista")]
	public partial class AnexoDaPrePropostaDoLojista : TelroZa.Context.Interfaces.IAssociacaoAnexo, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdPrePropostaDoLojista;
		
		private int _IdAnexo;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<PrePropostaDoLojista> _PrePropostaDoLojista;
		
		public void SetIdAnexo(int id)
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._IdAnexo = id;
		}
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdPrePropostaDoLojistaChanging(int value);
		partial void OnIdPrePropostaDoLojistaChanged();
        partial void OnIdAnexoChanging(int value);
        partial void OnIdAnexoChanged();
		#endregion
		
		public AnexoDaPrePropostaDoLojista()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._PrePropostaDoLojista = default(EntityRef<PrePropostaDoLojista>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdPrePropostaDoLojista", DbType="Int NOT NULL")]
		public int IdPrePropostaDoLojista
		{
			get
			{
				return this._IdPrePropostaDoLojista;
			}
			set
			{
				if ((this._IdPrePropostaDoLojista != value))
				{
					if (this._PrePropostaDoLojista.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPrePropostaDoLojistaChanging(value);
					this.SendPropertyChanging();
					this._IdPrePropostaDoLojista = value;
					this.SendPropertyChanged("IdPrePropostaDoLojista");
					this.OnIdPrePropostaDoLojistaChanged();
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
					this.OnIdAnexoChanging(value);
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
					this.OnIdAnexoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnexoDaPrePropostaDoLojista", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.AnexoDaPrePropostaDoLojistas.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.AnexoDaPrePropostaDoLojistas.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrePropostaDoLojista_AnexoDaPrePropostaDoLojista", Storage="_PrePropostaDoLojista", ThisKey="IdPrePropostaDoLojista", OtherKey="Id", IsForeignKey=true)]
		public PrePropostaDoLojista PrePropostaDoLojista
		{
			get
			{
				return this._PrePropostaDoLojista.Entity;
			}
			set
			{
				PrePropostaDoLojista previousValue = this._PrePropostaDoLojista.Entity;
				if (((previousValue != value) 
							|| (this._PrePropostaDoLojista.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PrePropostaDoLojista.Entity = null;
						previousValue.AnexoDaPrePropostaDoLojistas.Remove(this);
					}
					this._PrePropostaDoLojista.Entity = value;
					if ((value != null))
					{
						value.AnexoDaPrePropostaDoLojistas.Add(this);
						this._IdPrePropostaDoLojista = value.Id;
					}
					else
					{
						this._IdPrePropostaDoLojista = default(int);
					}
					this.SendPropertyChanged("PrePropostaDoLojista");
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

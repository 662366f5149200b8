namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoDeManejo")]
	public partial class TipoDeManejo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private EntitySet<Proposta> _Propostas;
		
		public TipoDeManejo()
		{
			this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeManejo_Proposta", Storage="_Propostas", ThisKey="Id", OtherKey="IdTipoDeManejo")]
		public EntitySet<Proposta> Propostas
		{
			get
			{
				return this._Propostas;
			}
			set
			{
				this._Propostas.Assign(value);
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
		
		private void attach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeManejo = this;
		}
		
		private void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeManejo = null;
		}
	}
}

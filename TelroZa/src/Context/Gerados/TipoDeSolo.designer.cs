namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoDeSolo")]
	public partial class TipoDeSolo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private EntitySet<SeguroProagro> _SeguroProagros;
		
		private EntitySet<Proposta> _Propostas;
		
		public TipoDeSolo()
		{
			this._SeguroProagros = new EntitySet<SeguroProagro>(new Action<SeguroProagro>(this.attach_SeguroProagros), new Action<SeguroProagro>(this.detach_SeguroProagros));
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeSolo_SeguroProagro", Storage="_SeguroProagros", ThisKey="Id", OtherKey="IdTipoDeSolo")]
		public EntitySet<SeguroProagro> SeguroProagros
		{
			get
			{
				return this._SeguroProagros;
			}
			set
			{
				this._SeguroProagros.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeSolo_Proposta", Storage="_Propostas", ThisKey="Id", OtherKey="IdTipoDeSolo")]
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
		
		private void attach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeSolo = this;
		}
		
		private void detach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeSolo = null;
		}
		
		private void attach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeSolo = this;
		}
		
		private void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeSolo = null;
		}
	}
}

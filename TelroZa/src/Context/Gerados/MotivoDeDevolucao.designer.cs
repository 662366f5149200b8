namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MotivoDeDevolucao")]
	public partial class MotivoDeDevolucao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private EntitySet<MotivoDeDevolucaoDaAnaliseSureg> _MotivoDeDevolucaoDaAnaliseSuregs;
		
		public MotivoDeDevolucao()
		{
			this._MotivoDeDevolucaoDaAnaliseSuregs = new EntitySet<MotivoDeDevolucaoDaAnaliseSureg>(new Action<MotivoDeDevolucaoDaAnaliseSureg>(this.attach_MotivoDeDevolucaoDaAnaliseSuregs), new Action<MotivoDeDevolucaoDaAnaliseSureg>(this.detach_MotivoDeDevolucaoDaAnaliseSuregs));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MotivoDeDevolucao_MotivoDeDevolucaoDaAnaliseSureg", Storage="_MotivoDeDevolucaoDaAnaliseSuregs", ThisKey="Id", OtherKey="IdMotivoDeDevolucao")]
		public EntitySet<MotivoDeDevolucaoDaAnaliseSureg> MotivoDeDevolucaoDaAnaliseSuregs
		{
			get
			{
				return this._MotivoDeDevolucaoDaAnaliseSuregs;
			}
			set
			{
				this._MotivoDeDevolucaoDaAnaliseSuregs.Assign(value);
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
		
		private void attach_MotivoDeDevolucaoDaAnaliseSuregs(MotivoDeDevolucaoDaAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.MotivoDeDevolucao = this;
		}
		
		private void detach_MotivoDeDevolucaoDaAnaliseSuregs(MotivoDeDevolucaoDaAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.MotivoDeDevolucao = null;
		}
	}
}

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Apontamento")]
	public class Apontamento : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private EntitySet<PropostaApontamento> _PropostaApontamentos;

		public Apontamento()
		{
			this._PropostaApontamentos = new EntitySet<PropostaApontamento>(new Action<PropostaApontamento>(this.attach_PropostaApontamentos), new Action<PropostaApontamento>(this.detach_PropostaApontamentos));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Apontamento_PropostaApontamento", Storage="_PropostaApontamentos", ThisKey="Id", OtherKey="IdApontamento")]
		public EntitySet<PropostaApontamento> PropostaApontamentos
		{
			get
			{
				return this._PropostaApontamentos;
			}
			set
			{
				this._PropostaApontamentos.Assign(value);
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
		
		private void attach_PropostaApontamentos(PropostaApontamento entity)
		{
			this.SendPropertyChanging();
			entity.Apontamento = this;
		}
		
		private void detach_PropostaApontamentos(PropostaApontamento entity)
		{
			this.SendPropertyChanging();
			entity.Apontamento = null;
		}
	}
}

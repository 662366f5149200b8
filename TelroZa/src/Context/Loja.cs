/*
 * Maps rows of dbo.Loja and holds the Lojista rows that point at it through IdLoja. The Lojistas
 * collection is wired with attach and detach callbacks. Adding or removing a Lojista therefore
 * also sets or clears that Lojista's Loja reference, which keeps both sides of the link
 * consistent.
 */
namespace TelroZa.Context
{
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Loja")]
	public class Loja : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private EntitySet<Lojista> _Lojistas;

		public Loja()
		{
			// The callbacks are wired here, before any load or Add, because the set invokes them
			// on every later addition or removal.
			this._Lojistas = new EntitySet<Lojista>(new Action<Lojista>(this.attach_Lojistas), new Action<Lojista>(this.detach_Lojistas));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Loja_Lojista", Storage="_Lojistas", ThisKey="Id", OtherKey="IdLoja")]
		public EntitySet<Lojista> Lojistas
		{
			get
			{
				return this._Lojistas;
			}
			set
			{
				// Assign replaces the set's contents with the given items rather than swapping out
				// the EntitySet object, so the callbacks stay attached.
				this._Lojistas.Assign(value);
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
		
		private void attach_Lojistas(Lojista entity)
		{
			// PropertyChanging is raised on the Loja as well, so a tracking DataContext records
			// that this side of the link changed too.
			this.SendPropertyChanging();
			entity.Loja = this;
		}
		
		private void detach_Lojistas(Lojista entity)
		{
			this.SendPropertyChanging();
			entity.Loja = null;
		}
	}
}

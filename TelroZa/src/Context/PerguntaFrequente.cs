/*
 * Maps one row of dbo.PerguntaFrequente for LINQ to SQL. Each of the three column properties wraps
 * a private field. Each setter raises PropertyChanging before it writes and PropertyChanged after,
 * so a DataContext tracking the object can record the edit. The AcessoAPerguntaFrequentes set
 * holds the child rows whose IdPerguntaFrequente equals Id. Its attach and detach callbacks point
 * each child's PerguntaFrequente at this object, or clear it.
 */
namespace TelroZa.Context {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PerguntaFrequente")]
	public partial class PerguntaFrequente : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One static args instance, made once and reused for every PropertyChanging raise from any
		/// instance, so a notification allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Pergunta;
		
		private string _Resposta;
		
		private EntitySet<AcessoAPerguntaFrequente> _AcessoAPerguntaFrequentes;
		
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnPerguntaChanging(string value);
		partial void OnPerguntaChanged();
		partial void OnRespostaChanging(string value);
		partial void OnRespostaChanged();
		
		public PerguntaFrequente()
		{
			// The set is built before OnCreated runs, so a partial OnCreated body can already use
			// it. The two callbacks run when an item is added to or removed from the set.
			this._AcessoAPerguntaFrequentes = new EntitySet<AcessoAPerguntaFrequente>(new Action<AcessoAPerguntaFrequente>(this.attach_AcessoAPerguntaFrequentes), new Action<AcessoAPerguntaFrequente>(this.detach_AcessoAPerguntaFrequentes));
			OnCreated();
		}

		/// <summary>
		/// Identity key: the database assigns the value, and AutoSync.OnInsert copies it back into
		/// _Id after the insert, so a new object reads 0 until then. UpdateCheck.Never keeps this
		/// column out of optimistic-concurrency comparisons.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the value already stored does nothing and raises no events.
				if ((this._Id != value))
				{
					// The order matters. The partial Changing hook sees the new value first, and
					// listeners get PropertyChanging while the old value is still stored.
					// PropertyChanged and the Changed hook follow the write.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Pergunta", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Pergunta
		{
			get
			{
				return this._Pergunta;
			}
			set
			{
				if ((this._Pergunta != value))
				{
					this.OnPerguntaChanging(value);
					this.SendPropertyChanging();
					this._Pergunta = value;
					this.SendPropertyChanged("Pergunta");
					this.OnPerguntaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Resposta", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Resposta
		{
			get
			{
				return this._Resposta;
			}
			set
			{
				if ((this._Resposta != value))
				{
					this.OnRespostaChanging(value);
					this.SendPropertyChanging();
					this._Resposta = value;
					this.SendPropertyChanged("Resposta");
					this.OnRespostaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PerguntaFrequente_AcessoAPerguntaFrequente", Storage="_AcessoAPerguntaFrequentes", ThisKey="Id", OtherKey="IdPerguntaFrequente")]
		public EntitySet<AcessoAPerguntaFrequente> AcessoAPerguntaFrequentes
		{
			get
			{
				return this._AcessoAPerguntaFrequentes;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the instance, so
				// the callbacks wired in the constructor stay in place.
				this._AcessoAPerguntaFrequentes.Assign(value);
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
		
		private void attach_AcessoAPerguntaFrequentes(AcessoAPerguntaFrequente entity)
		{
			// PropertyChanging is raised on this parent before the child's back-reference is set
			// to this object.
			this.SendPropertyChanging();
			entity.PerguntaFrequente = this;
		}
		
		private void detach_AcessoAPerguntaFrequentes(AcessoAPerguntaFrequente entity)
		{
			this.SendPropertyChanging();
			// Removing a child from the set clears its back-reference, after the parent has raised
			// PropertyChanging.
			entity.PerguntaFrequente = null;
		}
	}
}
#pragma warning restore 1591

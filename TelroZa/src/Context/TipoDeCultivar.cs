/*
 * Maps a row of the dbo.TipoDeCultivar table for LINQ to SQL: an identity key, a name, and two
 * child collections of Proposta and SeguroProagro rows that refer back through their
 * IdTipoDeCultivar column. Each column setter raises PropertyChanging before storing a new value
 * and PropertyChanged after it, so a DataContext tracking the object sees the edit. The child
 * collections call back into this class when an item is added or removed, and those callbacks
 * point the item's TipoDeCultivar reference at this object or at null.
 */
#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoDeCultivar")]
	public partial class TipoDeCultivar : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// listeners learn that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private EntitySet<Proposta> _Propostas;
		
		private EntitySet<SeguroProagro> _SeguroProagros;

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		public TipoDeCultivar()
		{
			// The add and remove callbacks run whenever items enter or leave a set, including
			// through Assign in the setters below. OnCreated runs last, so a hook implementation
			// sees both sets already built.
			this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));
			this._SeguroProagros = new EntitySet<SeguroProagro>(new Action<SeguroProagro>(this.attach_SeguroProagros), new Action<SeguroProagro>(this.detach_SeguroProagros));
			OnCreated();
		}

		/// <summary>
		/// The database identity fills this key. AutoSync.OnInsert copies the new value back into
		/// _Id after an insert, and UpdateCheck.Never leaves it out of optimistic concurrency
		/// checks.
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
				// An equal value returns with no hooks or events. Otherwise OnIdChanging sees the
				// new value while _Id still holds the old one, and an exception there leaves _Id
				// unchanged.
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
					this.OnNomeChanging(value);
					this.SendPropertyChanging();
					this._Nome = value;
					this.SendPropertyChanged("Nome");
					this.OnNomeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeCultivar_Proposta", Storage="_Propostas", ThisKey="Id", OtherKey="IdTipoDeCultivar")]
		public EntitySet<Proposta> Propostas
		{
			get
			{
				return this._Propostas;
			}
			set
			{
				// Assign replaces the set's contents, and removed and added items pass through
				// detach_Propostas and attach_Propostas.
				this._Propostas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeCultivar_SeguroProagro", Storage="_SeguroProagros", ThisKey="Id", OtherKey="IdTipoDeCultivar")]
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

		/// <summary>
		/// The Propostas set runs this when a Proposta is added. This object raises
		/// PropertyChanging first, then the child's reference is pointed here.
		/// </summary>
		private void attach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeCultivar = this;
		}
		
		private void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeCultivar = null;
		}
		
		private void attach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeCultivar = this;
		}
		
		private void detach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeCultivar = null;
		}

		/// <summary>
		/// These are hooks for another part of this partial class. Any hook left without a body
		/// drops out together with its calls.
		/// </summary>
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnNomeChanging(string value);
		partial void OnNomeChanged();
	}
}
#pragma warning restore 1591

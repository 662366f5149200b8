/*
 * Maps rows of dbo.InformativoDeCreditoRotativo for LINQ to SQL. Each setter acts only on a real
 * change: it raises PropertyChanging, writes the field, then raises PropertyChanged, so a watching
 * DataContext can track the edit. The Colaborador reference and the IdColaborador key are kept in
 * step. Setting the reference rewrites the key, and once the reference is loaded or assigned the
 * key can no longer be set directly.
 */
namespace TelroZa.Context
{
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.InformativoDeCreditoRotativo")]
	public class InformativoDeCreditoRotativo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every PropertyChanging event, so no object is allocated per
		/// change, but listeners are not told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdProposta;
		
		private int _IdColaborador;
		
		private System.DateTime _Data;
		
		private bool _Resposta;
		
		private EntityRef<Colaborador> _Colaborador;

		public InformativoDeCreditoRotativo()
		{
			this._Colaborador = default(EntityRef<Colaborador>);
		}

		/// <summary>
		/// This key is not generated by the database, so the caller must set IdProposta before the
		/// row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				if ((this._IdProposta != value))
				{
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdColaborador", DbType="Int NOT NULL")]
		public int IdColaborador
		{
			get
			{
				return this._IdColaborador;
			}
			set
			{
				if ((this._IdColaborador != value))
				{
					// Changing the raw key while a Colaborador is loaded or assigned would leave
					// key and reference disagreeing, so it throws instead. Set Colaborador in that
					// case.
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaborador = value;
					this.SendPropertyChanged("IdColaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Data", DbType="DateTime NOT NULL")]
		public System.DateTime Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Resposta", DbType="Bit NOT NULL")]
		public bool Resposta
		{
			get
			{
				return this._Resposta;
			}
			set
			{
				if ((this._Resposta != value))
				{
					this.SendPropertyChanging();
					this._Resposta = value;
					this.SendPropertyChanged("Resposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_InformativoDeCreditoRotativo", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador
		{
			get
			{
				return this._Colaborador.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador.Entity;
				// The second test admits a first assignment equal to the current value. On a fresh
				// object, setting null finds both sides null but nothing assigned yet, so the body
				// runs, sets _IdColaborador to 0 and marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Colaborador.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador.Entity = null;
						previousValue.InformativoDeCreditoRotativos.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.InformativoDeCreditoRotativos.Add(this);
						// Writes the field rather than the IdColaborador property, because that
						// setter would throw now that the reference is assigned.
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						this._IdColaborador = default(int);
					}
					this.SendPropertyChanged("Colaborador");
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

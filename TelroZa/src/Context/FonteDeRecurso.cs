/*
 * Maps the dbo.FonteDeRecurso table as a LINQ to SQL entity that raises change notifications, and
 * owns two one-to-many associations, FonteDeRecursoTipoEmprestimos and Rateios. Both are joined on
 * Id to each child's IdFonteDeRecurso column. Attach and detach callbacks on the two EntitySets
 * keep each child's back-reference pointing at this object. Saldo works out a balance in memory
 * from the most recent Rateio and the debits recorded against it. The metadata class beside it
 * only supplies a display label for Descricao.
 */
namespace TelroZa.Context
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.CompilerServices;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FonteDeRecurso")]
	[MetadataType(typeof(FonteDeRecursoMetadata))]
	public class FonteDeRecurso : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private int _Id;
		
		private string _Descricao;
		
		private EntitySet<FonteDeRecursoTipoEmprestimo> _FonteDeRecursoTipoEmprestimos;
		
		private EntitySet<Rateio> _Rateios;
		
	    /// <summary>
	    /// Only the Rateio with the latest DataDeRecebimento counts, and older ones are ignored.
	    /// Its Valor minus the sum of its DebitoDeRateios values is returned, for example 1000
	    /// minus debits of 200 and 300 gives 500. With no Rateios the result is zero, and with no
	    /// debits the Sum is zero, so the whole Valor is returned. Among equal dates, the stable
	    /// OrderByDescending keeps the first in enumeration order.
	    /// </summary>
	    public decimal Saldo()
	    {
	        var rateio = Rateios.OrderByDescending(r => r.DataDeRecebimento).FirstOrDefault();
	        if (rateio == null) return decimal.Zero;
	        return rateio.Valor - (from dr in rateio.DebitoDeRateios
	                                    select dr.Valor).Sum();
	    }
	
		/// <summary>
		/// The callbacks passed here run whenever an item is added to or removed from the set, so
		/// the child's FonteDeRecurso reference follows membership.
		/// </summary>
		public FonteDeRecurso()
		{
			this._FonteDeRecursoTipoEmprestimos = new EntitySet<FonteDeRecursoTipoEmprestimo>(new Action<FonteDeRecursoTipoEmprestimo>(this.attach_FonteDeRecursoTipoEmprestimos), new Action<FonteDeRecursoTipoEmprestimo>(this.detach_FonteDeRecursoTipoEmprestimos));
			this._Rateios = new EntitySet<Rateio>(new Action<Rateio>(this.attach_Rateios), new Action<Rateio>(this.detach_Rateios));
		}
		
		/// <summary>
		/// The key is an identity column generated by the database, and AutoSync.OnInsert writes
		/// the generated value back into _Id after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Notifications fire only on a real change, and SendPropertyChanging comes before
				// the assignment so listeners see the old value still in place.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descricao", DbType="VarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string Descricao
		{
			get
			{
				return this._Descricao;
			}
			set
			{
				if ((this._Descricao != value))
				{
					this.SendPropertyChanging();
					this._Descricao = value;
					this.SendPropertyChanged("Descricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FonteDeRecurso_FonteDeRecursoTipoEmprestimo", Storage="_FonteDeRecursoTipoEmprestimos", ThisKey="Id", OtherKey="IdFonteDeRecurso")]
		public EntitySet<FonteDeRecursoTipoEmprestimo> FonteDeRecursoTipoEmprestimos
		{
			get
			{
				return this._FonteDeRecursoTipoEmprestimos;
			}
			set
			{
				// Assign replaces the set's contents, so the detach and attach callbacks run for
				// the items removed and added.
				this._FonteDeRecursoTipoEmprestimos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FonteDeRecurso_Rateio", Storage="_Rateios", ThisKey="Id", OtherKey="IdFonteDeRecurso")]
		public EntitySet<Rateio> Rateios
		{
			get
			{
				return this._Rateios;
			}
			set
			{
				this._Rateios.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every call shares one event-args instance with an empty property name, so
		/// PropertyChanging listeners cannot tell which property is about to change.
		/// </summary>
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
		/// Runs when an item joins FonteDeRecursoTipoEmprestimos; this entity is notified as
		/// changing first, then the child is pointed at this source.
		/// </summary>
		private void attach_FonteDeRecursoTipoEmprestimos(FonteDeRecursoTipoEmprestimo entity)
		{
			this.SendPropertyChanging();
			entity.FonteDeRecurso = this;
		}
		
		/// <summary>
		/// Clears the child's back-reference to null when it leaves the set.
		/// </summary>
		private void detach_FonteDeRecursoTipoEmprestimos(FonteDeRecursoTipoEmprestimo entity)
		{
			this.SendPropertyChanging();
			entity.FonteDeRecurso = null;
		}
		
		private void attach_Rateios(Rateio entity)
		{
			this.SendPropertyChanging();
			entity.FonteDeRecurso = this;
		}
		
		private void detach_Rateios(Rateio entity)
		{
			this.SendPropertyChanging();
			entity.FonteDeRecurso = null;
		}
	}

    public sealed class FonteDeRecursoMetadata
    {
        /// <summary>
        /// Descricao has a Column mapping only on the entity; this label comes in through the
        /// MetadataType attribute.
        /// </summary>
        [Display(Name = "Descrição")]
        public string Descricao {
            get; set;
        }
    }
}

/*
 * Maps rows of dbo.EmpresaDePericia: a named company with three child collections of
 * ProagroAnaliseSolicitacao, SeguroProagroAcionado and TecnicoAgronomo rows, each matched on the
 * child's IdEmpresaDePericia. Each collection is an EntitySet whose attach and detach callbacks
 * set or clear the child's EmpresaDePericia reference, so changes made through the set reach the
 * child side too. PodeExcluir answers a deletion check from one of those sets. The property
 * setters raise change events so a DataContext can track edits.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using TelroZa.Models.Entidades;
using System.ComponentModel.DataAnnotations;
using TelroZa.Models;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EmpresaDePericia")]
	public class EmpresaDePericia : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;

		private EntitySet<ProagroAnaliseSolicitacao> _ProagroAnaliseSolicitacaos;

		private EntitySet<SeguroProagroAcionado> _SeguroProagroAcionados;

		private EntitySet<TecnicoAgronomo> _TecnicoAgronomos;
		
		/// <summary>
		/// Returns true when no ProagroAnaliseSolicitacao refers to this company; the other two
		/// sets are not consulted. Calling Any may load that set from the database.
		/// </summary>
		public bool PodeExcluir()
		{
			return !ProagroAnaliseSolicitacaos.Any();
		}
		
		/// <summary>
		/// Wires each set to its attach and detach pair, so Add, Remove and Assign on a set update
		/// the child's back-reference.
		/// </summary>
		public EmpresaDePericia()
		{
			this._ProagroAnaliseSolicitacaos = new EntitySet<ProagroAnaliseSolicitacao>(new Action<ProagroAnaliseSolicitacao>(this.attach_ProagroAnaliseSolicitacaos), new Action<ProagroAnaliseSolicitacao>(this.detach_ProagroAnaliseSolicitacaos));
			this._SeguroProagroAcionados = new EntitySet<SeguroProagroAcionado>(new Action<SeguroProagroAcionado>(this.attach_SeguroProagroAcionados), new Action<SeguroProagroAcionado>(this.detach_SeguroProagroAcionados));
			this._TecnicoAgronomos = new EntitySet<TecnicoAgronomo>(new Action<TecnicoAgronomo>(this.attach_TecnicoAgronomos), new Action<TecnicoAgronomo>(this.detach_TecnicoAgronomos));
		}
		
		/// <summary>
		/// The database assigns this identity value on insert and AutoSync copies it back. A new,
		/// unsaved row reads 0.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Maps to a required column of at most 100 characters. The setter itself accepts null and
		/// any length, so the database enforces these limits on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nome", DbType="VarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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

		/// <summary>
		/// Matches this Id against the child's IdEmpresaDePericia. Assign replaces the contents and
		/// runs detach or attach for each removed or added row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmpresaDePericia_ProagroAnaliseSolicitacao", Storage="_ProagroAnaliseSolicitacaos", ThisKey="Id", OtherKey="IdEmpresaDePericia")]
		public EntitySet<ProagroAnaliseSolicitacao> ProagroAnaliseSolicitacaos
		{
			get
			{
				return this._ProagroAnaliseSolicitacaos;
			}
			set
			{
				this._ProagroAnaliseSolicitacaos.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmpresaDePericia_SeguroProagroAcionado", Storage="_SeguroProagroAcionados", ThisKey="Id", OtherKey="IdEmpresaDePericia")]
		public EntitySet<SeguroProagroAcionado> SeguroProagroAcionados
		{
			get
			{
				return this._SeguroProagroAcionados;
			}
			set
			{
				this._SeguroProagroAcionados.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmpresaDePericia_TecnicoAgronomo", Storage="_TecnicoAgronomos", ThisKey="Id", OtherKey="IdEmpresaDePericia")]
		public EntitySet<TecnicoAgronomo> TecnicoAgronomos
		{
			get
			{
				return this._TecnicoAgronomos;
			}
			set
			{
				this._TecnicoAgronomos.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses the shared empty-name args, so listeners learn that a change is coming but not
		/// which property.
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
		/// These callbacks run from the EntitySets. Attach points the child at this company, and
		/// detach clears the child's reference.
		/// </summary>
		private void attach_ProagroAnaliseSolicitacaos(ProagroAnaliseSolicitacao entity)
		{
			this.SendPropertyChanging();
			entity.EmpresaDePericia = this;
		}
		
		private void detach_ProagroAnaliseSolicitacaos(ProagroAnaliseSolicitacao entity)
		{
			this.SendPropertyChanging();
			entity.EmpresaDePericia = null;
		}
		
		private void attach_SeguroProagroAcionados(SeguroProagroAcionado entity)
		{
			this.SendPropertyChanging();
			entity.EmpresaDePericia = this;
		}
		
		private void detach_SeguroProagroAcionados(SeguroProagroAcionado entity)
		{
			this.SendPropertyChanging();
			entity.EmpresaDePericia = null;
		}
		
		private void attach_TecnicoAgronomos(TecnicoAgronomo entity)
		{
			this.SendPropertyChanging();
			entity.EmpresaDePericia = this;
		}
		
		private void detach_TecnicoAgronomos(TecnicoAgronomo entity)
		{
			this.SendPropertyChanging();
			entity.EmpresaDePericia = null;
		}
	}
}

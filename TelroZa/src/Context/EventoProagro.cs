/*
 * Maps one row of dbo.EventoProagro to an object for LINQ to SQL and links it to two child
 * collections whose rows point back through IdEventoProagro. Each scalar setter does nothing when
 * the value is unchanged; otherwise it raises PropertyChanging, stores the value, then raises
 * PropertyChanged, which is how a DataContext learns what to save. The constructor gives each
 * EntitySet attach and detach callbacks, so adding a child to a collection points the child's
 * EventoProagro at this object and removing it clears that reference. PodeExcluir hands its
 * decision to an outside helper.
 */
namespace TelroZa.Context
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using TelroZa.Context;
    
    
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(EventoProagroMetadata))]
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EventoProagro")]
    public class EventoProagro : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// One shared instance with an empty property name goes out with every PropertyChanging
		/// event, so listeners learn that this entity is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Descricao;

		private bool _Excluido;
		
		private EntitySet<ProagroAnaliseSolicitacao> _ProagroAnaliseSolicitacaos;
		
		private EntitySet<SeguroProagro> _SeguroProagros;

		/// <summary>
		/// The answer comes entirely from the external helper, given this instance; nothing in this
		/// class is read or changed here.
		/// </summary>
		public bool PodeExcluir()
		{
			return PrivatraUtil3.Linq.Generic.CanBeExcluded(this);
		}
		
		public EventoProagro()
		{
			// The EntitySet calls the attach callback when an item is added and the detach
			// callback when one is removed, keeping each child's back reference in step with the
			// collection it sits in.
			this._ProagroAnaliseSolicitacaos = new EntitySet<ProagroAnaliseSolicitacao>(new Action<ProagroAnaliseSolicitacao>(this.attach_ProagroAnaliseSolicitacaos), new Action<ProagroAnaliseSolicitacao>(this.detach_ProagroAnaliseSolicitacaos));
			this._SeguroProagros = new EntitySet<SeguroProagro>(new Action<SeguroProagro>(this.attach_SeguroProagros), new Action<SeguroProagro>(this.detach_SeguroProagros));
		}

		/// <summary>
		/// The database identity produces the key and AutoSync.OnInsert reads it back after insert,
		/// so a value set before insert is replaced; UpdateCheck.Never on each column keeps it out
		/// of concurrency checks on update.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Descricao", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Excluido", DbType="Bit NOT NULL")]
		public bool Excluido
		{
			get
			{
				return this._Excluido;
			}
			set
			{
				if ((this._Excluido != value))
				{
					this.SendPropertyChanging();
					this._Excluido = value;
					this.SendPropertyChanged("Excluido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventoProagro_ProagroAnaliseSolicitacao", Storage="_ProagroAnaliseSolicitacaos", ThisKey="Id", OtherKey="IdEventoProagro")]
		public EntitySet<ProagroAnaliseSolicitacao> ProagroAnaliseSolicitacaos
		{
			get
			{
				return this._ProagroAnaliseSolicitacaos;
			}
			set
			{
				// Assign replaces the contents of the existing EntitySet instead of swapping the
				// instance, so the callbacks wired in the constructor stay attached.
				this._ProagroAnaliseSolicitacaos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventoProagro_SeguroProagro", Storage="_SeguroProagros", ThisKey="Id", OtherKey="IdEventoProagro")]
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
		
		/// <summary>
		/// PropertyChanging is raised on this parent before the child is re-pointed, so the change
		/// tracker sees this entity as modified too.
		/// </summary>
		private void attach_ProagroAnaliseSolicitacaos(ProagroAnaliseSolicitacao entity)
		{
			this.SendPropertyChanging();
			entity.EventoProagro = this;
		}
		
		private void detach_ProagroAnaliseSolicitacaos(ProagroAnaliseSolicitacao entity)
		{
			this.SendPropertyChanging();
			entity.EventoProagro = null;
		}
		
		private void attach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.EventoProagro = this;
		}
		
		private void detach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.EventoProagro = null;
		}
	}
}

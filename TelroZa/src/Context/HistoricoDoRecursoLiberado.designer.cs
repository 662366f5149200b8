using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;



namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoDoRecursoLiberado")]
	public partial class HistoricoDoRecursoLiberado : object, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Row of dbo.HistoricoDoRecursoLiberado. It links a RecursoLiberado and a Colaborador,
		/// with a date, an optional Prazo and a Parecer text. This instance is shared by every row.
		/// Changing notifications carry no property name because the change tracker only needs to
		/// know that the object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;

		private int _IdRecursoLiberado;
		
		private int _IdColaborador;

		private System.DateTime _Data;
		
		private System.Nullable<int> _Prazo;

		private string _Parecer;

		private EntityRef<Colaborador> _Colaborador;

		private EntityRef<RecursoLiberado> _RecursoLiberado;

        #region Extensibility Method Definitions
        partial void OnCreated();
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdRecursoLiberadoChanging(int value);
        partial void OnIdRecursoLiberadoChanged();
        partial void OnIdColaboradorChanging(int value);
        partial void OnIdColaboradorChanged();
        partial void OnDataChanging(System.DateTime value);
        partial void OnDataChanged();
        partial void OnPrazoChanging(System.Nullable<int> value);
        partial void OnPrazoChanged();
        partial void OnParecerChanging(string value);
        partial void OnParecerChanged();
        #endregion

		public HistoricoDoRecursoLiberado()
		{
			this._Colaborador = default(EntityRef<Colaborador>);
			this._RecursoLiberado = default(EntityRef<RecursoLiberado>);
			// OnCreated is called last, so a partial OnCreated sees both references already
			// initialized.
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this key. AutoSync OnInsert copies it into the object after
		/// insert, so a new unsaved row holds 0. UpdateCheck.Never on every column means updates do
		/// not compare original values. Concurrent edits go undetected and the last save wins.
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
				// Assigning the current value raises nothing and leaves the entity unmodified.
				if ((this._Id != value))
				{
					// The Changing hook runs first. A partial implementation that throws rejects
					// the value before any notification or write.
					this.OnIdChanging(value);
					// This is raised before the field is written so the tracker can still capture
					// the original values.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdRecursoLiberado", DbType="Int NOT NULL")]
		public int IdRecursoLiberado
		{
			get
			{
				return this._IdRecursoLiberado;
			}
			set
			{
				if ((this._IdRecursoLiberado != value))
				{
					// While the RecursoLiberado reference is loaded or assigned, this key may only
					// change through that reference. Setting a different number here throws, so
					// the key and the referenced object never disagree. Setting the same number is
					// allowed because the outer check skips it.
					if (this._RecursoLiberado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdRecursoLiberadoChanging(value);
					this.SendPropertyChanging();
					this._IdRecursoLiberado = value;
					this.SendPropertyChanged("IdRecursoLiberado");
					this.OnIdRecursoLiberadoChanged();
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
					// The same rule applies to the collaborator. Once the Colaborador reference is
					// loaded or assigned, change the collaborator through that property.
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdColaboradorChanging(value);
					this.SendPropertyChanging();
					this._IdColaborador = value;
					this.SendPropertyChanged("IdColaborador");
					this.OnIdColaboradorChanged();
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
					this.OnDataChanging(value);
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
					this.OnDataChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Prazo", DbType="Int")]
		public System.Nullable<int> Prazo
		{
			get
			{
				return this._Prazo;
			}
			set
			{
				// Nullable comparison: null equals null, but null and 0 differ, so switching
				// between them counts as a change.
				if ((this._Prazo != value))
				{
					this.OnPrazoChanging(value);
					this.SendPropertyChanging();
					this._Prazo = value;
					this.SendPropertyChanged("Prazo");
					this.OnPrazoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Parecer", DbType="VarChar(MAX)")]
		public string Parecer
		{
			get
			{
				return this._Parecer;
			}
			set
			{
				// Strings compare by value. Null and an empty string count as different values.
				if ((this._Parecer != value))
				{
					this.OnParecerChanging(value);
					this.SendPropertyChanging();
					this._Parecer = value;
					this.SendPropertyChanged("Parecer");
					this.OnParecerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoDoRecursoLiberado", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador
		{
			get
			{
				return this._Colaborador.Entity;
			}
			set
			{
				// Reading Entity on a deferred reference loads it through the data context first.
				// The old collaborator is then known and can be unlinked.
				Colaborador previousValue = this._Colaborador.Entity;
				// The setter proceeds even when the value matches, as long as nothing was loaded
				// or assigned yet. This way an explicit first assignment, null included, marks the
				// reference as assigned.
				if (((previousValue != value) 
							|| (this._Colaborador.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row leaves the old collaborator's
						// list. If that list's remove handler assigns this property back to null,
						// as IndexadorJuro's detach handlers do for their children, the setter
						// finds nothing to change and returns instead of recursing.
						this._Colaborador.Entity = null;
						previousValue.HistoricoDoRecursoLiberados.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						// The reference already holds the new value at this point. An add handler
						// that assigns this property back therefore changes nothing.
						value.HistoricoDoRecursoLiberados.Add(this);
						// The key field is written directly, bypassing the IdColaborador setter.
						// Its loaded-reference check does not throw here, and no separate
						// IdColaborador change is raised. The key copies IdUsuario, the
						// association's OtherKey, not an Id column.
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						// Clearing the reference leaves the key at 0. The column is NOT NULL, so a
						// row saved in this state carries 0 as its collaborator key.
						this._IdColaborador = default(int);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RecursoLiberado_HistoricoDoRecursoLiberado", Storage="_RecursoLiberado", ThisKey="IdRecursoLiberado", OtherKey="IdProposta", IsForeignKey=true)]
		public RecursoLiberado RecursoLiberado
		{
			get
			{
				return this._RecursoLiberado.Entity;
			}
			set
			{
				RecursoLiberado previousValue = this._RecursoLiberado.Entity;
				if (((previousValue != value) 
							|| (this._RecursoLiberado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This uses the same clear-then-remove order as the Colaborador setter,
						// for the same reason.
						this._RecursoLiberado.Entity = null;
						previousValue.HistoricoDoRecursoLiberados.Remove(this);
					}
					this._RecursoLiberado.Entity = value;
					if ((value != null))
					{
						value.HistoricoDoRecursoLiberados.Add(this);
						// The key follows the parent's IdProposta, the association's OtherKey.
						this._IdRecursoLiberado = value.IdProposta;
					}
					else
					{
						this._IdRecursoLiberado = default(int);
					}
					this.SendPropertyChanged("RecursoLiberado");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoDoSeguroProagro")]
	public partial class HistoricoDoSeguroProagro : object, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Row of dbo.HistoricoDoSeguroProagro. It belongs to one SeguroProagro and carries a date,
		/// a Tabela number and a Dados text.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdSeguroProagro;
		
		private System.DateTime _Data;
		
		private int _Tabela;
		
		private string _Dados;
		
		private EntityRef<SeguroProagro> _SeguroProagro;

        #region Extensibility Method Definitions
        partial void OnCreated();
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdSeguroProagroChanging(int value);
        partial void OnIdSeguroProagroChanged();
        partial void OnDataChanging(System.DateTime value);
        partial void OnDataChanged();
        partial void OnTabelaChanging(int value);
        partial void OnTabelaChanged();
        partial void OnDadosChanging(string value);
        partial void OnDadosChanged();
        #endregion

		public HistoricoDoSeguroProagro()
		{
			this._SeguroProagro = default(EntityRef<SeguroProagro>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdSeguroProagro", DbType="Int NOT NULL")]
		public int IdSeguroProagro
		{
			get
			{
				return this._IdSeguroProagro;
			}
			set
			{
				if ((this._IdSeguroProagro != value))
				{
					// The key can be set here only while the SeguroProagro reference is neither
					// loaded nor assigned. Otherwise a different value throws.
					if (this._SeguroProagro.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSeguroProagroChanging(value);
					this.SendPropertyChanging();
					this._IdSeguroProagro = value;
					this.SendPropertyChanged("IdSeguroProagro");
					this.OnIdSeguroProagroChanged();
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
					this.OnDataChanging(value);
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
					this.OnDataChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Tabela", DbType="Int NOT NULL")]
		public int Tabela
		{
			get
			{
				return this._Tabela;
			}
			set
			{
				if ((this._Tabela != value))
				{
					this.OnTabelaChanging(value);
					this.SendPropertyChanging();
					this._Tabela = value;
					this.SendPropertyChanged("Tabela");
					this.OnTabelaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Dados", DbType="VarChar(MAX)")]
		public string Dados
		{
			get
			{
				return this._Dados;
			}
			set
			{
				if ((this._Dados != value))
				{
					this.OnDadosChanging(value);
					this.SendPropertyChanging();
					this._Dados = value;
					this.SendPropertyChanged("Dados");
					this.OnDadosChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting SeguroProagro to null marks this history row for
		/// deletion at the next SubmitChanges. The row is not saved with key 0. DeleteRule CASCADE
		/// records the database rule: deleting the parent row removes its history rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SeguroProagro_HistoricoDoSeguroProagro", Storage="_SeguroProagro", ThisKey="IdSeguroProagro", OtherKey="IdProposta", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public SeguroProagro SeguroProagro
		{
			get
			{
				return this._SeguroProagro.Entity;
			}
			set
			{
				SeguroProagro previousValue = this._SeguroProagro.Entity;
				if (((previousValue != value) 
							|| (this._SeguroProagro.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing this row from the old parent's
						// list keeps a write-back from the list handler from re-entering this
						// setter.
						this._SeguroProagro.Entity = null;
						previousValue.HistoricoDoSeguroProagros.Remove(this);
					}
					this._SeguroProagro.Entity = value;
					if ((value != null))
					{
						value.HistoricoDoSeguroProagros.Add(this);
						// The key follows the parent's IdProposta, not an Id column.
						this._IdSeguroProagro = value.IdProposta;
					}
					else
					{
						// With DeleteOnNull set, a row left here with key 0 is deleted on submit
						// rather than inserted or updated.
						this._IdSeguroProagro = default(int);
					}
					this.SendPropertyChanged("SeguroProagro");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoGarantia")]
	public partial class HistoricoGarantia : object, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Row of dbo.HistoricoGarantia. It describes one guarantee inside a HistoricoProposta,
		/// with an optional Grau and its justification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdHistoricoProposta;
		
		private string _DescricaoTipoGarantia;
		
		private System.Nullable<int> _Grau;
		
		private string _JustificativaGrau;
		
		private EntityRef<HistoricoProposta> _HistoricoProposta;

        #region Extensibility Method Definitions
        partial void OnCreated();
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdHistoricoPropostaChanging(int value);
        partial void OnIdHistoricoPropostaChanged();
        partial void OnDescricaoTipoGarantiaChanging(string value);
        partial void OnDescricaoTipoGarantiaChanged();
        partial void OnGrauChanging(System.Nullable<int> value);
        partial void OnGrauChanged();
        partial void OnJustificativaGrauChanging(string value);
        partial void OnJustificativaGrauChanged();
        #endregion

		public HistoricoGarantia()
		{
			this._HistoricoProposta = default(EntityRef<HistoricoProposta>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdHistoricoProposta", DbType="Int NOT NULL")]
		public int IdHistoricoProposta
		{
			get
			{
				return this._IdHistoricoProposta;
			}
			set
			{
				if ((this._IdHistoricoProposta != value))
				{
					// The key can change only while the HistoricoProposta reference is neither
					// loaded nor assigned.
					if (this._HistoricoProposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdHistoricoPropostaChanging(value);
					this.SendPropertyChanging();
					this._IdHistoricoProposta = value;
					this.SendPropertyChanged("IdHistoricoProposta");
					this.OnIdHistoricoPropostaChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL with CanBeNull=false: the description must be set before saving. The column
		/// holds at most 200 characters, and longer text fails when saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DescricaoTipoGarantia", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string DescricaoTipoGarantia
		{
			get
			{
				return this._DescricaoTipoGarantia;
			}
			set
			{
				if ((this._DescricaoTipoGarantia != value))
				{
					this.OnDescricaoTipoGarantiaChanging(value);
					this.SendPropertyChanging();
					this._DescricaoTipoGarantia = value;
					this.SendPropertyChanged("DescricaoTipoGarantia");
					this.OnDescricaoTipoGarantiaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Grau", DbType="Int")]
		public System.Nullable<int> Grau
		{
			get
			{
				return this._Grau;
			}
			set
			{
				// Null and 0 are different values here, so changing one to the other marks the row
				// modified.
				if ((this._Grau != value))
				{
					this.OnGrauChanging(value);
					this.SendPropertyChanging();
					this._Grau = value;
					this.SendPropertyChanged("Grau");
					this.OnGrauChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_JustificativaGrau", DbType="VarChar(MAX)")]
		public string JustificativaGrau
		{
			get
			{
				return this._JustificativaGrau;
			}
			set
			{
				if ((this._JustificativaGrau != value))
				{
					this.OnJustificativaGrauChanging(value);
					this.SendPropertyChanging();
					this._JustificativaGrau = value;
					this.SendPropertyChanged("JustificativaGrau");
					this.OnJustificativaGrauChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_HistoricoGarantia", Storage="_HistoricoProposta", ThisKey="IdHistoricoProposta", OtherKey="Id", IsForeignKey=true)]
		public HistoricoProposta HistoricoProposta
		{
			get
			{
				return this._HistoricoProposta.Entity;
			}
			set
			{
				HistoricoProposta previousValue = this._HistoricoProposta.Entity;
				if (((previousValue != value) 
							|| (this._HistoricoProposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old parent's list, so a
						// write-back from that list cannot loop.
						this._HistoricoProposta.Entity = null;
						previousValue.HistoricoGarantias.Remove(this);
					}
					this._HistoricoProposta.Entity = value;
					if ((value != null))
					{
						value.HistoricoGarantias.Add(this);
						// The key copies HistoricoProposta.Id. Until the parent is saved, that Id
						// is still 0 and is synced after insert.
						this._IdHistoricoProposta = value.Id;
					}
					else
					{
						this._IdHistoricoProposta = default(int);
					}
					this.SendPropertyChanged("HistoricoProposta");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoKitAnexo")]
	public partial class HistoricoKitAnexo : object, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Join row of dbo.HistoricoKitAnexo linking one HistoricoKit to one Anexo. Both keys are
		/// required and, once a reference is loaded or assigned, change only through that
		/// reference.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdHistoricoKit;
		
		private int _IdAnexo;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<HistoricoKit> _HistoricoKit;

        #region Extensibility Method Definitions
        partial void OnCreated();
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdHistoricoKitChanging(int value);
        partial void OnIdHistoricoKitChanged();
        partial void OnIdAnexoChanging(int value);
        partial void OnIdAnexoChanged();
        #endregion

		public HistoricoKitAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._HistoricoKit = default(EntityRef<HistoricoKit>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdHistoricoKit", DbType="Int NOT NULL")]
		public int IdHistoricoKit
		{
			get
			{
				return this._IdHistoricoKit;
			}
			set
			{
				if ((this._IdHistoricoKit != value))
				{
					// This throws if the HistoricoKit reference is loaded or assigned and the
					// number differs.
					if (this._HistoricoKit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdHistoricoKitChanging(value);
					this.SendPropertyChanging();
					this._IdHistoricoKit = value;
					this.SendPropertyChanged("IdHistoricoKit");
					this.OnIdHistoricoKitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int NOT NULL")]
		public int IdAnexo
		{
			get
			{
				return this._IdAnexo;
			}
			set
			{
				if ((this._IdAnexo != value))
				{
					// This throws if the Anexo reference is loaded or assigned and the number
					// differs.
					if (this._Anexo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAnexoChanging(value);
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
					this.OnIdAnexoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_HistoricoKitAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo.Entity;
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This follows the usual unlink order: clear the reference first, then
						// leave the old Anexo's list, so any write-back finds no change.
						this._Anexo.Entity = null;
						previousValue.HistoricoKitAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.HistoricoKitAnexos.Add(this);
						// The key is copied directly from Anexo.Id without going through the
						// IdAnexo setter.
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoKit_HistoricoKitAnexo", Storage="_HistoricoKit", ThisKey="IdHistoricoKit", OtherKey="Id", IsForeignKey=true)]
		public HistoricoKit HistoricoKit
		{
			get
			{
				return this._HistoricoKit.Entity;
			}
			set
			{
				HistoricoKit previousValue = this._HistoricoKit.Entity;
				if (((previousValue != value) 
							|| (this._HistoricoKit.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old kit's list, for the
						// same reason as above.
						this._HistoricoKit.Entity = null;
						previousValue.HistoricoKitAnexos.Remove(this);
					}
					this._HistoricoKit.Entity = value;
					if ((value != null))
					{
						value.HistoricoKitAnexos.Add(this);
						this._IdHistoricoKit = value.Id;
					}
					else
					{
						this._IdHistoricoKit = default(int);
					}
					this.SendPropertyChanged("HistoricoKit");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoPropostaAnexo")]
	public partial class HistoricoPropostaAnexo : object, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Join row of dbo.HistoricoPropostaAnexo linking one HistoricoProposta to one Anexo, under
		/// the same key-versus-reference rules as HistoricoKitAnexo.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdHistoricoProposta;
		
		private int _IdAnexo;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<HistoricoProposta> _HistoricoProposta;

        #region Extensibility Method Definitions
        partial void OnCreated();
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdHistoricoPropostaChanging(int value);
        partial void OnIdHistoricoPropostaChanged();
        partial void OnIdAnexoChanging(int value);
        partial void OnIdAnexoChanged();
        #endregion

		public HistoricoPropostaAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._HistoricoProposta = default(EntityRef<HistoricoProposta>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdHistoricoProposta", DbType="Int NOT NULL")]
		public int IdHistoricoProposta
		{
			get
			{
				return this._IdHistoricoProposta;
			}
			set
			{
				if ((this._IdHistoricoProposta != value))
				{
					// This throws when the HistoricoProposta reference is loaded or assigned and
					// the number differs.
					if (this._HistoricoProposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdHistoricoPropostaChanging(value);
					this.SendPropertyChanging();
					this._IdHistoricoProposta = value;
					this.SendPropertyChanged("IdHistoricoProposta");
					this.OnIdHistoricoPropostaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int NOT NULL")]
		public int IdAnexo
		{
			get
			{
				return this._IdAnexo;
			}
			set
			{
				if ((this._IdAnexo != value))
				{
					if (this._Anexo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAnexoChanging(value);
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
					this.OnIdAnexoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_HistoricoPropostaAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo.Entity;
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old Anexo's list, so a
						// write-back from the list cannot re-enter this setter.
						this._Anexo.Entity = null;
						previousValue.HistoricoPropostaAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.HistoricoPropostaAnexos.Add(this);
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_HistoricoPropostaAnexo", Storage="_HistoricoProposta", ThisKey="IdHistoricoProposta", OtherKey="Id", IsForeignKey=true)]
		public HistoricoProposta HistoricoProposta
		{
			get
			{
				return this._HistoricoProposta.Entity;
			}
			set
			{
				HistoricoProposta previousValue = this._HistoricoProposta.Entity;
				if (((previousValue != value) 
							|| (this._HistoricoProposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old proposal history's list,
						// for the same reason.
						this._HistoricoProposta.Entity = null;
						previousValue.HistoricoPropostaAnexos.Remove(this);
					}
					this._HistoricoProposta.Entity = value;
					if ((value != null))
					{
						value.HistoricoPropostaAnexos.Add(this);
						this._IdHistoricoProposta = value.Id;
					}
					else
					{
						this._IdHistoricoProposta = default(int);
					}
					this.SendPropertyChanged("HistoricoProposta");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.IndexadorJuro")]
	public partial class IndexadorJuro : object, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Row of dbo.IndexadorJuro, the parent side of two one-to-many links: proposals and loan
		/// types.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Descricao;
		
		private EntitySet<Proposta> _Propostas;
		
		private EntitySet<TipoEmprestimo> _TipoEmprestimos;

        #region Extensibility Method Definitions
        partial void OnCreated();
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnDescricaoChanging(string value);
        partial void OnDescricaoChanged();
        #endregion
		
		public IndexadorJuro()
		{
			// Each collection gets attach and detach callbacks. Adding or removing a child
			// therefore also sets or clears that child's IndexadorJuro reference, keeping both
			// sides in step.
			this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));
			this._TipoEmprestimos = new EntitySet<TipoEmprestimo>(new Action<TipoEmprestimo>(this.attach_TipoEmprestimos), new Action<TipoEmprestimo>(this.detach_TipoEmprestimos));
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The description is required and limited to 200 characters. A null or longer value fails
		/// when saved.
		/// </summary>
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
					this.OnDescricaoChanging(value);
					this.SendPropertyChanging();
					this._Descricao = value;
					this.SendPropertyChanged("Descricao");
					this.OnDescricaoChanged();
				}
			}
		}
		
		/// <summary>
		/// Proposals point here through IdIndexadorDeJuros, but loan types point here through
		/// IdIndexadorJuros. The two key names differ.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="IndexadorJuro_Proposta", Storage="_Propostas", ThisKey="Id", OtherKey="IdIndexadorDeJuros")]
		public EntitySet<Proposta> Propostas
		{
			get
			{
				return this._Propostas;
			}
			set
			{
				// Assign replaces the contents. Each dropped proposal goes through
				// detach_Propostas and each new one through attach_Propostas.
				this._Propostas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="IndexadorJuro_TipoEmprestimo", Storage="_TipoEmprestimos", ThisKey="Id", OtherKey="IdIndexadorJuros")]
		public EntitySet<TipoEmprestimo> TipoEmprestimos
		{
			get
			{
				return this._TipoEmprestimos;
			}
			set
			{
				// Same as Propostas: replacement runs the detach and attach callbacks for each
				// affected loan type.
				this._TipoEmprestimos.Assign(value);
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
		
		private void attach_Propostas(Proposta entity)
		{
			// This notifies before the child's reference changes, so the tracker also records this
			// indexer as changing.
			this.SendPropertyChanging();
			// This links the child back to this indexer so the collection and the child's
			// reference agree.
			entity.IndexadorJuro = this;
		}
		
		private void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			// This clears the child's link when it leaves the collection, so the child no longer
			// points at this indexer.
			entity.IndexadorJuro = null;
		}
		
		private void attach_TipoEmprestimos(TipoEmprestimo entity)
		{
			this.SendPropertyChanging();
			entity.IndexadorJuro = this;
		}
		
		private void detach_TipoEmprestimos(TipoEmprestimo entity)
		{
			this.SendPropertyChanging();
			entity.IndexadorJuro = null;
		}
	}
}
#pragma warning restore 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

    /// <summary>
    /// Maps one row of dbo.ApontamentoDaSegundaAnaliseNaGopBndes. Each of the four foreign keys has
    /// an id property and a navigation property, and both must stay in step.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ApontamentoDaSegundaAnaliseNaGopBndes")]
	public class ApontamentoDaSegundaAnaliseNaGopBnde : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is reused for every change, so
		/// PropertyChanging listeners are never told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdPreFormalisticaBndes;

		private int _IdUsuarioQueApontou;

		private System.Nullable<int> _IdAnexo;

		private System.Nullable<int> _IdUsuarioQueAnexou;

		private string _Parecer;

		private System.DateTime _Data;

		private EntityRef<Anexo> _Anexo;

		private EntityRef<PreFormalisticaBnde> _PreFormalisticaBnde;

		private EntityRef<Usuario> _Usuario;

		private EntityRef<Usuario> _Usuario1;

		/// <summary>
		/// An unassigned EntityRef reports HasLoadedOrAssignedValue as false. Until a navigation
		/// property is assigned or loaded, its id property can be set freely.
		/// </summary>
		public ApontamentoDaSegundaAnaliseNaGopBnde()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._PreFormalisticaBnde = default(EntityRef<PreFormalisticaBnde>);
			this._Usuario = default(EntityRef<Usuario>);
			this._Usuario1 = default(EntityRef<Usuario>);
		}

		/// <summary>
		/// Database generated. A value set before insert is not sent, and after insert the
		/// generated value is read back into this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
            get
            {
                return _Id;
            }
            set
            {
                // Setting the current value raises no events, so the entity is not marked as
                // changed.
                if ((_Id != value))
                {
                    // PropertyChanging must fire before the field is written, so change tracking
                    // can keep the original values first.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

		/// <summary>
		/// UpdateCheck.Never keeps this column out of the concurrency check. An update overwrites a
		/// concurrent change to it instead of raising a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdPreFormalisticaBndes", DbType="Int NOT NULL")]
		public int IdPreFormalisticaBndes
		{
            get
            {
                return this._IdPreFormalisticaBndes;
            }
            set
            {
                if ((this._IdPreFormalisticaBndes != value))
                {
                    // Once PreFormalisticaBnde is loaded or assigned, the key can only change
                    // through that navigation property. Setting it here throws.
                    if (this._PreFormalisticaBnde.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdPreFormalisticaBndes = value;
                    this.SendPropertyChanged("IdPreFormalisticaBndes");
                }
            }
        }

		/// <summary>
		/// Key for Usuario1, not Usuario. Usuario1 is the user who made the note.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuarioQueApontou", DbType="Int NOT NULL")]
		public int IdUsuarioQueApontou
		{
            get
            {
                return this._IdUsuarioQueApontou;
            }
            set
            {
                if ((this._IdUsuarioQueApontou != value))
                {
                    // After Usuario1 is loaded or assigned, change this key through Usuario1.
                    // Setting it here throws.
                    if (this._Usuario1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUsuarioQueApontou = value;
                    this.SendPropertyChanged("IdUsuarioQueApontou");
                }
            }
        }

		/// <summary>
		/// Nullable, so a note may have no attachment. Null compared with null counts as equal and
		/// raises no event.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int")]
		public System.Nullable<int> IdAnexo
		{
            get
            {
                return this._IdAnexo;
            }
            set
            {
                if ((this._IdAnexo != value))
                {
                    // After Anexo is loaded or assigned, change this key through Anexo. Setting it
                    // here throws.
                    if (this._Anexo.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdAnexo = value;
                    this.SendPropertyChanged("IdAnexo");
                }
            }
        }

		/// <summary>
		/// Key for Usuario, not Usuario1. It is null when there is no attaching user.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuarioQueAnexou", DbType="Int")]
		public System.Nullable<int> IdUsuarioQueAnexou
		{
            get
            {
                return this._IdUsuarioQueAnexou;
            }
            set
            {
                if ((this._IdUsuarioQueAnexou != value))
                {
                    // After Usuario is loaded or assigned, change this key through Usuario.
                    // Setting it here throws.
                    if (this._Usuario.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUsuarioQueAnexou = value;
                    this.SendPropertyChanged("IdUsuarioQueAnexou");
                }
            }
        }

		/// <summary>
		/// The column is NOT NULL, so Parecer must hold a string, even an empty one, before changes
		/// are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Parecer", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Parecer
		{
            get
            {
                return this._Parecer;
            }
            set
            {
                if ((this._Parecer != value))
                {
                    this.SendPropertyChanging();
                    this._Parecer = value;
                    this.SendPropertyChanged("Parecer");
                }
            }
        }

		/// <summary>
		/// A SQL DateTime starts far above DateTime's default. An unset Data makes the insert fail.
		/// Stored values are rounded to steps of about 3 ms.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Data", DbType="DateTime NOT NULL")]
		public System.DateTime Data
		{
            get
            {
                return this._Data;
            }
            set
            {
                // DateTime inequality compares ticks only. Changing Kind alone raises no event.
                if ((this._Data != value))
                {
                    this.SendPropertyChanging();
                    this._Data = value;
                    this.SendPropertyChanged("Data");
                }
            }
        }

		/// <summary>
		/// The nullable IdAnexo joins to Anexo.Id. Clearing this reference sets IdAnexo to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ApontamentoDaSegundaAnaliseNaGopBnde", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public Anexo Anexo
		{
            get
            {
                return this._Anexo.Entity;
            }
            set
            {
                var previousValue = this._Anexo.Entity;
                // The setter also runs when the value is unchanged but the reference was never
                // loaded or assigned. So assigning null on a fresh entity still marks it assigned
                // and resets IdAnexo.
                if (((previousValue != value) || (this._Anexo.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before Remove. If the old parent's collection
                        // calls back into this setter on removal, it finds nothing left to undo.
                        this._Anexo.Entity = null;
                        previousValue.ApontamentoDaSegundaAnaliseNaGopBndes.Remove(this);
                    }
                    // Assigning the reference first makes this entity point at the new parent
                    // before it joins that parent's collection.
                    this._Anexo.Entity = value;
                    if ((value != null))
                    {
                        value.ApontamentoDaSegundaAnaliseNaGopBndes.Add(this);
                        // The key is written to the field directly. Going through IdAnexo would
                        // throw, because the reference is now assigned. Only "Anexo" is announced,
                        // not "IdAnexo".
                        this._IdAnexo = value.Id;
                    }
                    else
                    {
                        this._IdAnexo = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Anexo");
                }
            }
        }

		/// <summary>
		/// Joins to PreFormalisticaBnde.IdProposta, not to an Id column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreFormalisticaBnde_ApontamentoDaSegundaAnaliseNaGopBnde", Storage="_PreFormalisticaBnde", ThisKey="IdPreFormalisticaBndes", OtherKey="IdProposta", IsForeignKey=true)]
		public PreFormalisticaBnde PreFormalisticaBnde
		{
            get
            {
                return this._PreFormalisticaBnde.Entity;
            }
            set
            {
                var previousValue = this._PreFormalisticaBnde.Entity;
                if (((previousValue != value)
                            || (this._PreFormalisticaBnde.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._PreFormalisticaBnde.Entity = null;
                        previousValue.ApontamentoDaSegundaAnaliseNaGopBndes.Remove(this);
                    }
                    this._PreFormalisticaBnde.Entity = value;
                    if ((value != null))
                    {
                        value.ApontamentoDaSegundaAnaliseNaGopBndes.Add(this);
                        // Takes the parent's IdProposta at the time of assignment.
                        this._IdPreFormalisticaBndes = value.IdProposta;
                    }
                    else
                    {
                        // IdPreFormalisticaBndes is a non-nullable int, so clearing the reference
                        // leaves 0 in the NOT NULL key instead of null.
                        this._IdPreFormalisticaBndes = default(int);
                    }
                    this.SendPropertyChanged("PreFormalisticaBnde");
                }
            }
        }

		/// <summary>
		/// Despite its name, this is the attaching user, through IdUsuarioQueAnexou. It uses the
		/// parent's ApontamentoDaSegundaAnaliseNaGopBndes collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ApontamentoDaSegundaAnaliseNaGopBnde", Storage="_Usuario", ThisKey="IdUsuarioQueAnexou", OtherKey="Id", IsForeignKey=true)]
		public Usuario Usuario
		{
            get
            {
                return this._Usuario.Entity;
            }
            set
            {
                var previousValue = this._Usuario.Entity;
                if (((previousValue != value) || (this._Usuario.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Usuario.Entity = null;
                        previousValue.ApontamentoDaSegundaAnaliseNaGopBndes.Remove(this);
                    }
                    this._Usuario.Entity = value;
                    if ((value != null))
                    {
                        value.ApontamentoDaSegundaAnaliseNaGopBndes.Add(this);
                        this._IdUsuarioQueAnexou = value.Id;
                    }
                    else
                    {
                        this._IdUsuarioQueAnexou = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Usuario");
                }
            }
        }

		/// <summary>
		/// This is the noting user, through IdUsuarioQueApontou. It uses the separate
		/// ApontamentoDaSegundaAnaliseNaGopBndes1 collection, because Usuario and Usuario1 point at
		/// the same table.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_ApontamentoDaSegundaAnaliseNaGopBnde1", Storage="_Usuario1", ThisKey="IdUsuarioQueApontou", OtherKey="Id", IsForeignKey=true)]
		public Usuario Usuario1
		{
            get
            {
                return this._Usuario1.Entity;
            }
            set
            {
                var previousValue = this._Usuario1.Entity;
                if (((previousValue != value)
                            || (this._Usuario1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Usuario1.Entity = null;
                        // Must use the ...1 collection. Using the other one would move the note
                        // into the user's list of attached notes.
                        previousValue.ApontamentoDaSegundaAnaliseNaGopBndes1.Remove(this);
                    }
                    this._Usuario1.Entity = value;
                    if ((value != null))
                    {
                        value.ApontamentoDaSegundaAnaliseNaGopBndes1.Add(this);
                        this._IdUsuarioQueApontou = value.Id;
                    }
                    else
                    {
                        // IdUsuarioQueApontou is a non-nullable int, so clearing Usuario1 leaves 0
                        // in the key.
                        this._IdUsuarioQueApontou = default(int);
                    }
                    this.SendPropertyChanged("Usuario1");
                }
            }
        }

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Takes no property name, because it always sends the shared empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

		/// <summary>
		/// Unlike the changing event, each call allocates arguments that carry the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

	/// <summary>
	/// Link rows between a proposal and an attachment. There is no change notification, so changes
	/// can only be found by comparing with the values read.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AssociadoAnexo")]
	public class AssociadoAnexo
	{
		private int _IdProposta;

		private int _IdAnexo;

		public AssociadoAnexo()
		{
		}

		/// <summary>
		/// Neither column is marked as primary key, so LINQ to SQL can read these rows but refuses
		/// to insert, update or delete them through the DataContext.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL")]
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
                    this._IdProposta = value;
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
                    this._IdAnexo = value;
                }
            }
        }
    }

	/// <summary>
	/// Current data for one member. All columns are plain values, with no associations.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AssociadoMundoAtual")]
	public class AssociadoMundoAtual : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private string _Nome;

		private string _ContaCorrente;

		private System.Nullable<System.DateTime> _AssociadoDesde;

		/// <summary>
		/// The column is NOT NULL, so a new row stores 0 unless this is set.
		/// </summary>
		private int _Reciprocidades;

		/// <summary>
		/// Decimal(18,2) holds up to 16 digits before the point and 2 after, at most
		/// 9999999999999999.99.
		/// </summary>
		private decimal _CapitalSocial;

		private decimal _LimiteCheque;

		private string _Risco;

		public AssociadoMundoAtual()
		{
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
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
		/// VarChar(10). The account number, as text, is limited to 10 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ContaCorrente", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string ContaCorrente
		{
            get
            {
                return this._ContaCorrente;
            }
            set
            {
                if ((this._ContaCorrente != value))
                {
                    this.SendPropertyChanging();
                    this._ContaCorrente = value;
                    this.SendPropertyChanged("ContaCorrente");
                }
            }
        }

		/// <summary>
		/// The SQL Date type keeps no time of day. Null means the value is not known.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AssociadoDesde", DbType="Date")]
		public System.Nullable<System.DateTime> AssociadoDesde
		{
            get
            {
                return this._AssociadoDesde;
            }
            set
            {
                if ((this._AssociadoDesde != value))
                {
                    this.SendPropertyChanging();
                    this._AssociadoDesde = value;
                    this.SendPropertyChanged("AssociadoDesde");
                }
            }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Reciprocidades", DbType="Int NOT NULL")]
		public int Reciprocidades
		{
            get
            {
                return this._Reciprocidades;
            }
            set
            {
                if ((this._Reciprocidades != value))
                {
                    this.SendPropertyChanging();
                    this._Reciprocidades = value;
                    this.SendPropertyChanged("Reciprocidades");
                }
            }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_CapitalSocial", DbType="Decimal(18,2) NOT NULL")]
		public decimal CapitalSocial
		{
            get
            {
                return this._CapitalSocial;
            }
            set
            {
                if ((this._CapitalSocial != value))
                {
                    this.SendPropertyChanging();
                    this._CapitalSocial = value;
                    this.SendPropertyChanged("CapitalSocial");
                }
            }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_LimiteCheque", DbType="Decimal(18,2) NOT NULL")]
		public decimal LimiteCheque
		{
            get
            {
                return this._LimiteCheque;
            }
            set
            {
                if ((this._LimiteCheque != value))
                {
                    this.SendPropertyChanging();
                    this._LimiteCheque = value;
                    this.SendPropertyChanged("LimiteCheque");
                }
            }
        }

		/// <summary>
		/// VarChar(10) and NOT NULL. Risco is stored as text of at most 10 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Risco", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string Risco
		{
            get
            {
                return this._Risco;
            }
            set
            {
                if ((this._Risco != value))
                {
                    this.SendPropertyChanging();
                    this._Risco = value;
                    this.SendPropertyChanged("Risco");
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

	/// <summary>
	/// Members eligible for the environmental questionnaire. The rows are matched by Documento, not
	/// by a key to another table.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AssociadoSocioambientalElegivel")]
	public class AssociadoSocioambientalElegivel : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private string _Documento;

		private bool _ObrigatorioRealizarQuestionario;

		private string _TipoDeQuestionario;

		private bool _QuestionarioAplicado;

		public AssociadoSocioambientalElegivel()
		{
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

		/// <summary>
		/// Up to 20 characters. The same limit applies to Documento in
		/// AssociadoSocioambientalEmbargado.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Documento", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string Documento
		{
            get
            {
                return this._Documento;
            }
            set
            {
                if ((this._Documento != value))
                {
                    this.SendPropertyChanging();
                    this._Documento = value;
                    this.SendPropertyChanged("Documento");
                }
            }
        }

		/// <summary>
		/// A bit column. It and QuestionarioAplicado default to false on a new row unless they are
		/// set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ObrigatorioRealizarQuestionario", DbType="Bit NOT NULL")]
		public bool ObrigatorioRealizarQuestionario
		{
            get
            {
                return this._ObrigatorioRealizarQuestionario;
            }
            set
            {
                if ((this._ObrigatorioRealizarQuestionario != value))
                {
                    this.SendPropertyChanging();
                    this._ObrigatorioRealizarQuestionario = value;
                    this.SendPropertyChanged("ObrigatorioRealizarQuestionario");
                }
            }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TipoDeQuestionario", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string TipoDeQuestionario
		{
            get
            {
                return this._TipoDeQuestionario;
            }
            set
            {
                if ((this._TipoDeQuestionario != value))
                {
                    this.SendPropertyChanging();
                    this._TipoDeQuestionario = value;
                    this.SendPropertyChanged("TipoDeQuestionario");
                }
            }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_QuestionarioAplicado", DbType="Bit NOT NULL")]
		public bool QuestionarioAplicado
		{
            get
            {
                return this._QuestionarioAplicado;
            }
            set
            {
                if ((this._QuestionarioAplicado != value))
                {
                    this.SendPropertyChanging();
                    this._QuestionarioAplicado = value;
                    this.SendPropertyChanged("QuestionarioAplicado");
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

	/// <summary>
	/// Members barred from the environmental questionnaires, each with a reason of at most 200
	/// characters.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AssociadoSocioambientalEmbargado")]
	public class AssociadoSocioambientalEmbargado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private string _Documento;

		private string _MotivoDaRestricao;

		public AssociadoSocioambientalEmbargado()
		{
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Documento", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string Documento
		{
            get
            {
                return this._Documento;
            }
            set
            {
                if ((this._Documento != value))
                {
                    this.SendPropertyChanging();
                    this._Documento = value;
                    this.SendPropertyChanged("Documento");
                }
            }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_MotivoDaRestricao", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string MotivoDaRestricao
		{
            get
            {
                return this._MotivoDaRestricao;
            }
            set
            {
                if ((this._MotivoDaRestricao != value))
                {
                    this.SendPropertyChanging();
                    this._MotivoDaRestricao = value;
                    this.SendPropertyChanged("MotivoDaRestricao");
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

	/// <summary>
	/// Members who bought supplies. It holds only the document and a generated Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AssociadoUtilizouInsumosMelririoMundoAtual")]
	public class AssociadoUtilizouInsumosMelririoMundoAtual : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private string _Documento;

		public AssociadoUtilizouInsumosMelririoMundoAtual()
		{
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

		/// <summary>
		/// Limited to 18 characters, which is shorter than the 20 allowed for Documento in the
		/// environmental tables.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Documento", DbType="VarChar(18) NOT NULL", CanBeNull=false)]
		public string Documento
		{
            get
            {
                return this._Documento;
            }
            set
            {
                if ((this._Documento != value))
                {
                    this.SendPropertyChanging();
                    this._Documento = value;
                    this.SendPropertyChanged("Documento");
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
} // end namespace

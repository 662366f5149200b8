/*
 * Maps one row of dbo.AnaliseTecnicaMatricula for LINQ to SQL, linking a Matricula and a Proposta
 * (the latter through IdAnaliseTecnica) and holding a set of Anexo rows. Each mapped setter raises
 * PropertyChanging before the write and PropertyChanged after it, so the change tracker can record
 * edits. The foreign-key ids and the references are kept in step: assigning Matricula or Proposta
 * rewrites the matching id and moves this row between the other side's AnaliseTecnicaMatriculas
 * collections. Setting an id directly throws once its reference is loaded or assigned.
 * SetMatricula clears the Matricula reference so that a plain id can be stored anyway.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Collections.Generic;

namespace TelroZa.Context
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.AnaliseTecnicaMatricula")]
    public class AnaliseTecnicaMatricula : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance serves every PropertyChanging call; its empty name does not say
        /// which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _IdAnaliseTecnica;

        private int _IdMatricula;

        private decimal _AreaFinanciada;

        private string _DescricaoDoImovelBeneficiado;

        private int _Tipo;

        private EntitySet<Anexo> _Anexos;

        private EntityRef<Matricula> _Matricula;

        private EntityRef<Proposta> _Proposta;

        /// <summary>
        /// These three auto-properties have no ColumnAttribute, so they are not among the mapped
        /// columns and raise no change events.
        /// </summary>
        public string Numero { get; set; }
        public int IdOficio { get; set; }
        public decimal AreaTotal { get; set; }

        #region Events

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        //Métodos
        public void SetMatricula(int idMatricula)
        {
            // Resetting the reference means a later IdMatricula assignment does not throw. The id
            // is written straight to the field, inside the change events, after leaving the old
            // Matricula's collection.
            this.SendPropertyChanging();
            // Reading Entity on a deferred reference loads it, so the old Matricula is found even
            // if it was never touched before.
            Matricula previousValue = this._Matricula.Entity;
            if ((previousValue != null))
            {
                this._Matricula.Entity = null;
                previousValue.AnaliseTecnicaMatriculas.Remove(this);
            }
            // A default EntityRef has no entity and no deferred source, so after this the
            // Matricula getter returns null until something assigns it.
            this._Matricula = default(EntityRef<Matricula>);
            this._IdMatricula = idMatricula;
            this.SendPropertyChanged("IdMatricula");
        }

        #region Constructors

        public AnaliseTecnicaMatricula()
        {
            // The two callbacks run when Anexo items enter or leave the set, keeping each Anexo's
            // back-reference pointed at this row or cleared.
            this._Anexos = new EntitySet<Anexo>(new Action<Anexo>(this.attach_Anexos), new Action<Anexo>(this.detach_Anexos));
            // Default references start with no loaded or assigned value, so IdMatricula and
            // IdAnaliseTecnica can be set freely until a reference is assigned or loaded.
            this._Matricula = default(EntityRef<Matricula>);
            this._Proposta = default(EntityRef<Proposta>);
        }

        #endregion

        /// <summary>
        /// Identity column: AutoSync.OnInsert reads the generated value back after insert.
        /// UpdateCheck.Never, here and on every column, keeps the column out of concurrency checks
        /// on update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Assigning the value already held raises no events and marks nothing as changed.
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage = "_IdAnaliseTecnica", DbType = "Int NOT NULL")]
        public int IdAnaliseTecnica
        {
            get
            {
                return this._IdAnaliseTecnica;
            }
            set
            {
                if ((this._IdAnaliseTecnica != value))
                {
                    // Changing the id alone would leave it out of step with the loaded or assigned
                    // Proposta; the Proposta property must be set instead.
                    if (this._Proposta.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdAnaliseTecnica = value;
                    this.SendPropertyChanged("IdAnaliseTecnica");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage = "_IdMatricula", DbType = "Int NOT NULL")]
        public int IdMatricula
        {
            get
            {
                return this._IdMatricula;
            }
            set
            {
                if ((this._IdMatricula != value))
                {
                    // Same rule as IdAnaliseTecnica, for the Matricula reference; SetMatricula is
                    // the way to change the id while a Matricula is held.
                    if (this._Matricula.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdMatricula = value;
                    this.SendPropertyChanged("IdMatricula");
                }
            }
        }

        /// <summary>
        /// Stored as Decimal(18,2), so values are kept to two decimal places.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage = "_AreaFinanciada", DbType = "Decimal(18,2) NOT NULL")]
        public decimal AreaFinanciada
        {
            get
            {
                return this._AreaFinanciada;
            }
            set
            {
                if ((this._AreaFinanciada != value))
                {
                    this.SendPropertyChanging();
                    this._AreaFinanciada = value;
                    this.SendPropertyChanged("AreaFinanciada");
                }
            }
        }

        /// <summary>
        /// The only column without NOT NULL, so null is allowed; the != check compares string
        /// contents, not instances.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage = "_DescricaoDoImovelBeneficiado", DbType = "VarChar(MAX)")]
        public string DescricaoDoImovelBeneficiado
        {
            get
            {
                return this._DescricaoDoImovelBeneficiado;
            }
            set
            {
                if ((this._DescricaoDoImovelBeneficiado != value))
                {
                    this.SendPropertyChanging();
                    this._DescricaoDoImovelBeneficiado = value;
                    this.SendPropertyChanged("DescricaoDoImovelBeneficiado");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck = UpdateCheck.Never, Storage = "_Tipo", DbType = "INT NOT NULL")]
        public int Tipo
        {
            get
            {
                return this._Tipo;
            }
            set
            {
                if ((this._Tipo != value))
                {
                    this.SendPropertyChanging();
                    this._Tipo = value;
                    this.SendPropertyChanged("Tipo");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "AnaliseTecnicaMatricula_Anexo", Storage = "_Anexos", ThisKey = "Id", OtherKey = "IdAnaliseTecnicaMatricula")]
        public EntitySet<Anexo> Anexos
        {
            get
            {
                return this._Anexos;
            }
            set
            {
                // Assign copies the given items into the existing set rather than replacing the
                // instance, so the attach and detach callbacks run for the items.
                this._Anexos.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Matricula_AnaliseTecnicaMatricula", Storage = "_Matricula", ThisKey = "IdMatricula", OtherKey = "Id", IsForeignKey = true)]
        public Matricula Matricula
        {
            get
            {
                return this._Matricula.Entity;
            }
            set
            {
                Matricula previousValue = this._Matricula.Entity;
                // The second test lets a first assignment pass even when it repeats the current
                // value. On a new object, Matricula = null has previousValue null, but
                // HasLoadedOrAssignedValue is false, so the block runs, the reference becomes
                // assigned, and IdMatricula is set to 0.
                if (((previousValue != value)
                            || (this._Matricula.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the old Matricula's collection changes,
                        // so this row is already detached when Remove runs.
                        this._Matricula.Entity = null;
                        previousValue.AnaliseTecnicaMatriculas.Remove(this);
                    }
                    this._Matricula.Entity = value;
                    if ((value != null))
                    {
                        value.AnaliseTecnicaMatriculas.Add(this);
                        // Written to the field, not the IdMatricula property, which would throw
                        // now that the reference holds a value.
                        this._IdMatricula = value.Id;
                    }
                    else
                    {
                        // Clearing the reference resets the id to 0 rather than leaving the old
                        // Matricula's id.
                        this._IdMatricula = default(int);
                    }
                    this.SendPropertyChanged("Matricula");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Proposta_AnaliseTecnicaMatricula", Storage = "_Proposta", ThisKey = "IdAnaliseTecnica", OtherKey = "Id", IsForeignKey = true)]
        public Proposta Proposta
        {
            get
            {
                return this._Proposta.Entity;
            }
            set
            {
                Proposta previousValue = this._Proposta.Entity;
                if (((previousValue != value)
                            || (this._Proposta.HasLoadedOrAssignedValue == false)))
                {
                    // Mirrors the Matricula setter: the Proposta's Id goes into IdAnaliseTecnica,
                    // following the association's ThisKey, and this row moves between
                    // Proposta.AnaliseTecnicaMatriculas collections.
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Proposta.Entity = null;
                        previousValue.AnaliseTecnicaMatriculas.Remove(this);
                    }
                    this._Proposta.Entity = value;
                    if ((value != null))
                    {
                        value.AnaliseTecnicaMatriculas.Add(this);
                        this._IdAnaliseTecnica = value.Id;
                    }
                    else
                    {
                        // A null Proposta leaves IdAnaliseTecnica at 0.
                        this._IdAnaliseTecnica = default(int);
                    }
                    this.SendPropertyChanged("Proposta");
                }
            }
        }

        /// <summary>
        /// Virtual, so a subclass can change how change notices are raised; the null check skips
        /// the call when no handler is attached.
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
                // A new event args object is built per call because each carries the changed
                // property's name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void attach_Anexos(Anexo entity)
        {
            // Raised on this row because adding an Anexo changes the set it owns; the Anexo is
            // then pointed back at this row.
            this.SendPropertyChanging();
            entity.AnaliseTecnicaMatricula = this;
        }

        private void detach_Anexos(Anexo entity)
        {
            this.SendPropertyChanging();
            // Removing an Anexo from the set clears its reference to this row.
            entity.AnaliseTecnicaMatricula = null;
        }
    }
}

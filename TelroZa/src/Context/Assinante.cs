/*
 * Maps rows of the dbo.Assinante table to LINQ to SQL objects that can be tracked, each linked to
 * one parent AnaliseSureg. Every scalar setter follows the same order: compare with the stored
 * field, run the partial Changing hook, raise PropertyChanging, write, raise PropertyChanged, then
 * run the Changed hook. The IdAnaliseSureg key and the AnaliseSureg reference are kept in step.
 * Assigning the reference copies the parent's IdProposta into the key and updates the parent's
 * Assinantes collection. The key setter throws once the reference holds a loaded or assigned
 * value, and SetIdAnaliseSureg changes the key after that point by discarding the reference.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelroZa.Context
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Assinante")]
    public partial class Assinante : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private int _Id;
        
        private int _IdAnaliseSureg;
        
        private string _Nome;
        
        private string _Telefone;
        
        private string _Email;
        
        private bool _GuardaChuva;
        
        private int _Tipo;
        
        private EntityRef<AnaliseSureg> _AnaliseSureg;

        #region Extensibility Method Definitions
        /// <summary>
        /// Hooks that the scalar setters call around each change. A hook that no other part of this
        /// partial class implements does nothing, and a Changing hook that throws stops the write
        /// before any event is raised.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdAnaliseSuregChanging(int value);
        partial void OnIdAnaliseSuregChanged();
        partial void OnNomeChanging(string value);
        partial void OnNomeChanged();
        partial void OnTelefoneChanging(string value);
        partial void OnTelefoneChanged();
        partial void OnEmailChanging(string value);
        partial void OnEmailChanged();
        partial void OnGuardaChuvaChanging(bool value);
        partial void OnGuardaChuvaChanged();
        partial void OnTipoChanging(int value);
        partial void OnTipoChanged();
        #endregion

        /// <summary>
        /// Sets the parent key without going through the reference. The EntityRef is reset first,
        /// so the IdAnaliseSureg setter stops throwing afterwards. The direct field write raises the
        /// change events but runs no partial hooks.
        /// </summary>
        public void SetIdAnaliseSureg(int id)
        {
            // Both events are raised even when id equals the current key, because no comparison is
            // made before them.
            this.SendPropertyChanging();
            this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
            this._IdAnaliseSureg = id;
            this.SendPropertyChanged("IdAnaliseSureg");
        }
        
        public Assinante()
        {
            // A default EntityRef has no loaded or assigned value and no source to load from. A
            // new object therefore starts with a null AnaliseSureg and an IdAnaliseSureg that can
            // be set freely.
            this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
        }
        
        /// <summary>
        /// Identity primary key generated by the database. AutoSync.OnInsert writes the generated
        /// value back into _Id after an insert. UpdateCheck.Never, here and on the other columns,
        /// keeps each column out of the optimistic concurrency check on update.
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
                // Assigning the current value is a no-op: no hook runs and no event is raised.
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnaliseSureg", DbType="Int NOT NULL")]
        public int IdAnaliseSureg
        {
            get
            {
                return this._IdAnaliseSureg;
            }
            set
            {
                if ((this._IdAnaliseSureg != value))
                {
                    // Once the reference is loaded or assigned, even to null, the key can change
                    // only through the AnaliseSureg setter or SetIdAnaliseSureg. For example,
                    // after AnaliseSureg = x, setting IdAnaliseSureg to any other number throws.
                    if (this._AnaliseSureg.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnIdAnaliseSuregChanging(value);
                    this.SendPropertyChanging();
                    this._IdAnaliseSureg = value;
                    this.SendPropertyChanged("IdAnaliseSureg");
                    this.OnIdAnaliseSuregChanged();
                }
            }
        }
        
        /// <summary>
        /// CanBeNull=false with NOT NULL means Nome must hold a string before the row is submitted.
        /// The same holds for Telefone and Email, whose columns allow 16 and 50 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
        public string Nome
        {
            get
            {
                return this._Nome;
            }
            set
            {
                // String != compares by value, so assigning an equal but separate string raises no
                // events.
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Telefone", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
        public string Telefone
        {
            get
            {
                return this._Telefone;
            }
            set
            {
                if ((this._Telefone != value))
                {
                    this.OnTelefoneChanging(value);
                    this.SendPropertyChanging();
                    this._Telefone = value;
                    this.SendPropertyChanged("Telefone");
                    this.OnTelefoneChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Email", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                if ((this._Email != value))
                {
                    this.OnEmailChanging(value);
                    this.SendPropertyChanging();
                    this._Email = value;
                    this.SendPropertyChanged("Email");
                    this.OnEmailChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_GuardaChuva", DbType="Bit NOT NULL")]
        public bool GuardaChuva
        {
            get
            {
                return this._GuardaChuva;
            }
            set
            {
                if ((this._GuardaChuva != value))
                {
                    this.OnGuardaChuvaChanging(value);
                    this.SendPropertyChanging();
                    this._GuardaChuva = value;
                    this.SendPropertyChanged("GuardaChuva");
                    this.OnGuardaChuvaChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Tipo", DbType="Int NOT NULL")]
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
                    this.OnTipoChanging(value);
                    this.SendPropertyChanging();
                    this._Tipo = value;
                    this.SendPropertyChanged("Tipo");
                    this.OnTipoChanged();
                }
            }
        }
        
        /// <summary>
        /// Foreign key association in which ThisKey IdAnaliseSureg of this row matches OtherKey
        /// IdProposta of the parent, not the parent's Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_Assinante", Storage="_AnaliseSureg", ThisKey="IdAnaliseSureg", OtherKey="IdProposta", IsForeignKey=true)]
        public AnaliseSureg AnaliseSureg
        {
            get
            {
                return this._AnaliseSureg.Entity;
            }
            set
            {
                // Reading Entity can trigger a deferred load from the database when the
                // DataContext has given this reference a source.
                AnaliseSureg previousValue = this._AnaliseSureg.Entity;
                // The block also runs when the values are equal but nothing was ever loaded or
                // assigned. Assigning null to a fresh object therefore still marks the reference
                // as assigned and sets the key to 0.
                if (((previousValue != value) 
                            || (this._AnaliseSureg.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before removal, so if the parent's collection
                        // calls back into this setter with null, the guard sees no difference and
                        // returns.
                        this._AnaliseSureg.Entity = null;
                        previousValue.Assinantes.Remove(this);
                    }
                    this._AnaliseSureg.Entity = value;
                    if ((value != null))
                    {
                        value.Assinantes.Add(this);
                        // The key is copied from the parent at assignment time, bypassing the key
                        // setter, its hooks and its exception. For example, a parent whose
                        // IdProposta is 42 sets IdAnaliseSureg to 42.
                        this._IdAnaliseSureg = value.IdProposta;
                    }
                    else
                    {
                        // Clearing the reference resets the key to 0 instead of keeping the old
                        // parent's key.
                        this._IdAnaliseSureg = default(int);
                    }
                    this.SendPropertyChanged("AnaliseSureg");
                }
            }
        }

        #region INotifyPropertyChanging
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// One shared argument object with an empty property name serves every PropertyChanging
        /// event, so subscribers cannot tell which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Allocates fresh arguments on each call, naming the property that changed. The
        /// association setter passes the reference name, not the key name, even though it also
        /// changes the key field.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}

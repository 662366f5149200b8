/*
 * Maps rows of dbo.ParcelaDeVencimento to LINQ to SQL objects that can be tracked, each holding a
 * nullable Vencimento date, a nullable Valor decimal and an Imediata flag, and each linked to one
 * parent AnaliseSureg. Scalar setters compare with the stored value, run the Changing hook, raise
 * both change events around the write and run the Changed hook. The AnaliseSureg reference and the
 * IdAnaliseSureg key change together through the reference setter, which also keeps the parent's
 * ParcelaDeVencimentos collection in step. The key setter throws once the reference is loaded or
 * assigned. SetIdAnaliseSureg detaches the row from a parent it holds before writing the key
 * directly.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelroZa.Context
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ParcelaDeVencimento")]
    public partial class ParcelaDeVencimento : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private int _Id;
        
        private int _IdAnaliseSureg;
        
        private System.Nullable<System.DateTime> _Vencimento;
        
        private System.Nullable<decimal> _Valor;
        
        private bool _Imediata;
        
        private EntityRef<AnaliseSureg> _AnaliseSureg;

        #region Extensibility Method Definitions
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdAnaliseSuregChanging(int value);
        partial void OnIdAnaliseSuregChanged();
        partial void OnVencimentoChanging(System.Nullable<System.DateTime> value);
        partial void OnVencimentoChanged();
        partial void OnValorChanging(System.Nullable<decimal> value);
        partial void OnValorChanged();
        partial void OnImediataChanging(bool value);
        partial void OnImediataChanged();
        #endregion

        /// <summary>
        /// Links the row to a parent by key alone. It first resets the reference, so a later
        /// IdAnaliseSureg assignment no longer throws. The field is written directly, so the partial
        /// hooks do not run for this change.
        /// </summary>
        public void SetIdAnaliseSureg(int id)
        {
            // Raised before any check, so both events fire even when id equals the current key.
            this.SendPropertyChanging();
            // Only a parent that is actually held is detached. The reference is cleared first,
            // then this row is removed from that parent's ParcelaDeVencimentos collection, in the
            // same order the AnaliseSureg setter uses.
            if (this._AnaliseSureg.HasLoadedOrAssignedValue && (this._AnaliseSureg.Entity != null))
            {
                AnaliseSureg previousValue = this._AnaliseSureg.Entity;
                this._AnaliseSureg.Entity = null;
                previousValue.ParcelaDeVencimentos.Remove(this);
            }
            // After the reset the reference has no value and no source, so AnaliseSureg reads null
            // until it is assigned again, even though the key now points at a parent.
            this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
            this._IdAnaliseSureg = id;
            this.SendPropertyChanged("IdAnaliseSureg");
        }
        
        public ParcelaDeVencimento()
        {
            this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
        }
        
        /// <summary>
        /// Database identity key; the generated value is copied into _Id after insert.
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
                    // Throws when the reference was loaded or assigned, including an assignment of
                    // null. In that state, use the AnaliseSureg setter or SetIdAnaliseSureg
                    // instead.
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
        /// The Date column holds no time of day, so a time part set here is not kept in the
        /// database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Vencimento", DbType="Date")]
        public System.Nullable<System.DateTime> Vencimento
        {
            get
            {
                return this._Vencimento;
            }
            set
            {
                // Comparison of nullables: null against null counts as equal and raises nothing,
                // while null against any date counts as a change.
                if ((this._Vencimento != value))
                {
                    this.OnVencimentoChanging(value);
                    this.SendPropertyChanging();
                    this._Vencimento = value;
                    this.SendPropertyChanged("Vencimento");
                    this.OnVencimentoChanged();
                }
            }
        }
        
        /// <summary>
        /// Decimal(18,2) keeps two places after the point; null leaves the column empty.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Valor", DbType="Decimal(18,2)")]
        public System.Nullable<decimal> Valor
        {
            get
            {
                return this._Valor;
            }
            set
            {
                if ((this._Valor != value))
                {
                    this.OnValorChanging(value);
                    this.SendPropertyChanging();
                    this._Valor = value;
                    this.SendPropertyChanged("Valor");
                    this.OnValorChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Imediata", DbType="Bit NOT NULL")]
        public bool Imediata
        {
            get
            {
                return this._Imediata;
            }
            set
            {
                if ((this._Imediata != value))
                {
                    this.OnImediataChanging(value);
                    this.SendPropertyChanging();
                    this._Imediata = value;
                    this.SendPropertyChanged("Imediata");
                    this.OnImediataChanged();
                }
            }
        }
        
        /// <summary>
        /// Links IdAnaliseSureg of this row to IdProposta of the parent AnaliseSureg.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_ParcelaDeVencimento", Storage="_AnaliseSureg", ThisKey="IdAnaliseSureg", OtherKey="IdProposta", IsForeignKey=true)]
        public AnaliseSureg AnaliseSureg
        {
            get
            {
                return this._AnaliseSureg.Entity;
            }
            set
            {
                AnaliseSureg previousValue = this._AnaliseSureg.Entity;
                // Runs on a real change, or on any assignment while the reference is still
                // untouched. This is how assigning null to a new row marks the reference as
                // assigned.
                if (((previousValue != value) 
                            || (this._AnaliseSureg.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing before Remove means that a callback from the parent's
                        // collection assigning null finds nothing left to do.
                        this._AnaliseSureg.Entity = null;
                        previousValue.ParcelaDeVencimentos.Remove(this);
                    }
                    this._AnaliseSureg.Entity = value;
                    if ((value != null))
                    {
                        value.ParcelaDeVencimentos.Add(this);
                        // Copies the parent's current IdProposta, so 42 there becomes 42 here,
                        // without running the key setter's hooks or its exception check.
                        this._IdAnaliseSureg = value.IdProposta;
                    }
                    else
                    {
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
        /// One shared argument object with no property name, used for every PropertyChanging event
        /// this class raises.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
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
        #endregion
    }
}

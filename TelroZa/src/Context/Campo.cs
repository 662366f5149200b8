/*
 * Maps a row of the dbo.Campo table for LINQ to SQL: a named field with a type, a required flag, a
 * display order and an active flag, belonging to one AnexoNecessario and owning many Resposta
 * rows. Each column setter acts only when the value differs, raising PropertyChanging before the
 * write and PropertyChanged after it, so a DataContext can track edits. The two association
 * properties keep both ends of each relationship and the foreign key in step. CampoMetadata only
 * adds display names through data annotations.
 */
namespace TelroZa.Context
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    
    /// <summary>
    /// The MetadataType link makes the DisplayName attributes declared on CampoMetadata apply to
    /// the same-named properties here.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Campo")]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(CampoMetadata))]
    public class Campo : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single shared instance with an empty property name is used for every PropertyChanging
        /// event, so listeners learn that something will change but not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _Id;
        
        private int _IdAnexoNecessario;
        
        private int _TipoDeCampo;
        
        private string _Nome;
        
        private bool _Obrigatorio;
        
        private int _Ordem;
        
        private bool _Ativo;
        
        private EntitySet<Resposta> _Respostas;
        
        private EntityRef<AnexoNecessario> _AnexoNecessario;
        #region typed enum wrapper
        /// <summary>
        /// Reads and writes go through TipoDeCampo, so setting Tipo raises the same change events.
        /// The cast does no range check: a stored 7 with no matching enum member comes back as
        /// (TipoDeCampo)7.
        /// </summary>
        public DraleVel.Enumeradores.TipoDeCampo Tipo
        {
            get { return (DraleVel.Enumeradores.TipoDeCampo)this.TipoDeCampo; }
            set { this.TipoDeCampo = (int)value; }
        }
        #endregion

        public Campo()
        {
            // The callbacks run whenever a Resposta is added to or removed from this set, which is
            // how the child's Campo back-reference is kept in step.
            this._Respostas = new EntitySet<Resposta>(new Action<Resposta>(this.attach_Respostas), new Action<Resposta>(this.detach_Respostas));
            this._AnexoNecessario = default(EntityRef<AnexoNecessario>);
        }
        
        /// <summary>
        /// The database generates the identity value, and AutoSync.OnInsert copies it back into _Id
        /// after the insert is submitted.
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAnexoNecessario", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int IdAnexoNecessario
        {
            get
            {
                return this._IdAnexoNecessario;
            }
            set
            {
                if ((this._IdAnexoNecessario != value))
                {
                    // Once the AnexoNecessario reference has been loaded or assigned, the key can
                    // no longer be changed directly; it must be changed through the
                    // AnexoNecessario property so that the key and the reference cannot disagree.
                    if (this._AnexoNecessario.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdAnexoNecessario = value;
                    this.SendPropertyChanged("IdAnexoNecessario");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoDeCampo", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int TipoDeCampo
        {
            get
            {
                return this._TipoDeCampo;
            }
            set
            {
                if ((this._TipoDeCampo != value))
                {
                    this.SendPropertyChanging();
                    this._TipoDeCampo = value;
                    this.SendPropertyChanged("TipoDeCampo");
                }
            }
        }
        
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Obrigatorio", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public bool Obrigatorio
        {
            get
            {
                return this._Obrigatorio;
            }
            set
            {
                if ((this._Obrigatorio != value))
                {
                    this.SendPropertyChanging();
                    this._Obrigatorio = value;
                    this.SendPropertyChanged("Obrigatorio");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ordem", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int Ordem
        {
            get
            {
                return this._Ordem;
            }
            set
            {
                if ((this._Ordem != value))
                {
                    this.SendPropertyChanging();
                    this._Ordem = value;
                    this.SendPropertyChanged("Ordem");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ativo", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public bool Ativo
        {
            get
            {
                return this._Ativo;
            }
            set
            {
                if ((this._Ativo != value))
                {
                    this.SendPropertyChanging();
                    this._Ativo = value;
                    this.SendPropertyChanged("Ativo");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Campo_Resposta", Storage="_Respostas", ThisKey="Id", OtherKey="IdCampo")]
        public EntitySet<Resposta> Respostas
        {
            get
            {
                return this._Respostas;
            }
            set
            {
                // Assign fills the existing EntitySet instead of replacing it, so the attach and
                // detach callbacks still fire for each Resposta that enters or leaves.
                this._Respostas.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_Campo", Storage="_AnexoNecessario", ThisKey="IdAnexoNecessario", OtherKey="Id", IsForeignKey=true)]
        public AnexoNecessario AnexoNecessario
        {
            get
            {
                return this._AnexoNecessario.Entity;
            }
            set
            {
                AnexoNecessario previousValue = this._AnexoNecessario.Entity;
                // The second test lets the first assignment go through even when it equals the
                // current entity, for example null over null, so the reference is marked as
                // assigned.
                if (((previousValue != value) 
                            || (this._AnexoNecessario.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before removal, so if Remove calls back into
                        // this setter with null, the setter finds nothing changed and returns
                        // instead of recursing.
                        this._AnexoNecessario.Entity = null;
                        previousValue.Campos.Remove(this);
                    }
                    this._AnexoNecessario.Entity = value;
                    if ((value != null))
                    {
                        value.Campos.Add(this);
                        // The key is written to the field, not the property, because the
                        // IdAnexoNecessario setter would throw now that the reference is assigned.
                        // For a parent with Id 5 the key becomes 5; a null parent resets it to 0.
                        this._IdAnexoNecessario = value.Id;
                    }
                    else
                    {
                        this._IdAnexoNecessario = default(int);
                    }
                    this.SendPropertyChanged("AnexoNecessario");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// This is called by every setter and by both collection callbacks before state changes. It
        /// is virtual so a subclass can change how notification is raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// A new argument object carries the name of the changed property, unlike the shared empty
        /// one used for PropertyChanging.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// The EntitySet calls this when a Resposta is added. Setting entity.Campo points the child
        /// back at this row.
        /// </summary>
        private void attach_Respostas(Resposta entity)
        {
            this.SendPropertyChanging();
            entity.Campo = this;
        }
        
        /// <summary>
        /// The EntitySet calls this when a Resposta is removed. Clearing entity.Campo detaches the
        /// child from this row.
        /// </summary>
        private void detach_Respostas(Resposta entity)
        {
            this.SendPropertyChanging();
            entity.Campo = null;
        }
    }
    
    /// <summary>
    /// Only the attributes on these members are read, through the MetadataType link. The property
    /// types here do not have to match Campo's.
    /// </summary>
    public sealed class CampoMetadata
    {
        
        [DisplayName("Tipo")]
        public int TipoDeCampo { get; set; }
        
        [DisplayName("Obrigatório")]
        public int Obrigatorio { get; set; }
        
        [DisplayName("Anexo necessário")]
        public int IdAnexoNecessario { get; set; }
    }
}

/*
 * Maps one row of the dbo.AnexoNecessario table to a LINQ to SQL entity, and keeps both sides of
 * each relation in memory in step with each other. Each column property writes its backing field
 * only when the new value differs. Before the write it raises PropertyChanging, and after the
 * write it raises PropertyChanged, so the DataContext change tracker and any bound listeners see
 * the edit. Child collections are EntitySets whose attach and detach callbacks set or clear the
 * child's back-reference to this row. Two nullable keys point back into the same table:
 * IdAnexoNecessario through AnexoNecessario1 and IdAnexoNecessarioSubstituto through
 * AnexoNecessario2. Once a reference is loaded or assigned, the matching key setter throws, so
 * keys are changed through the references or through SetIdAnexoNecessario.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using DraleVel.Enumeradores;
using DraleVel.Models;
using PrivatraUtil3.Linq;

namespace TelroZa.Context
{
	/// <summary>
	/// MetadataType makes data-annotation attributes declared on AnexoNecessarioMetadata apply to
	/// this class's properties.
	/// </summary>
	[System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnexoNecessario")]
	[MetadataType(typeof(AnexoNecessarioMetadata))]
	public class AnexoNecessario : IEntity, IAnexoNecessario, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging, so
		/// a listener cannot tell from it which property is about to change; only PropertyChanged
		/// carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private string _Descricao;

		private string _DicaAoAnexar;

		private string _DicaParaOAnalista;

		/// <summary>
		/// Stored as a plain int to match the Int column; LocalUsoAnexo exposes it as the enum.
		/// </summary>
		private int _LocalUso;

		private bool _Multiplo;

		private bool _SolicitarVencimentoAoCadastrar;

		private bool _SolicitarQuandoEmpregador;

		private bool _SolicitarJustificativaBacenVencido;

		private bool _Obrigatorio;

		private bool _Ativo;

		private bool _Excluido;

		private int _Ordem;

		private int? _AnosVencimento;

		private bool _ObrigatorioPdf;

		private bool _AdicionarCodigoPropostaQuandoPdf;

		private bool _EnviarDuranteIntegracao;

		private bool _DeveSerAnexadoAoKit;

		private bool _DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro;

		private bool _SolicitarEmissaoAoCadastrar;

		/// <summary>
		/// Nullable key of another row in this same table, kept in step with _AnexoNecessario1.
		/// </summary>
		private int? _IdAnexoNecessario;

		private bool _VisivelNaCelulaDeDigitacao;

		private bool _SolicitarValorDaComprovacao;

		private bool _DicaEmAlertaParaDossie;

		private string _DescricaoParaContratacao;

		private bool _DeveSerAnexadoAoKitAssinaturaEletronica;

		private bool _ApresentarIndividualmenteNoKit;

		/// <summary>
		/// Nullable key of the substitute row in this same table, kept in step with
		/// _AnexoNecessario2 rather than _AnexoNecessario1.
		/// </summary>
		private int? _IdAnexoNecessarioSubstituto;

		private bool _Finame;

		private bool _DeveCopiarAoDuplicar;

		private int? _Tipo;

		private bool _FluxoAntigo;
		
		private EntitySet<Anexo> _Anexos;
		
		private EntitySet<AnexoDaOfertaPronta> _AnexoDaOfertaProntas;
		
		/// <summary>
		/// Rows whose IdAnexoNecessario equals this Id; the inverse side of AnexoNecessario1.
		/// </summary>
		private EntitySet<AnexoNecessario> _AnexoNecessarios;
		
		/// <summary>
		/// Rows whose IdAnexoNecessarioSubstituto equals this Id; the inverse side of
		/// AnexoNecessario2.
		/// </summary>
		private EntitySet<AnexoNecessario> _AnexoNecessarios1;
		
		private EntitySet<AnexoNecessarioTipoEmprestimo> _AnexoNecessarioTipoEmprestimos;
		
		private EntitySet<AnexoNecessarioTipoGarantia> _AnexoNecessarioTipoGarantias;
		
		private EntitySet<Campo> _Campos;
		
		private EntitySet<PendenciaDeAnexoNecessario> _PendenciaDeAnexoNecessarios;
		
		/// <summary>
		/// Reference side of IdAnexoNecessario; while it has a loaded or assigned value, the
		/// IdAnexoNecessario setter refuses changes.
		/// </summary>
		private EntityRef<AnexoNecessario> _AnexoNecessario1;
		
		/// <summary>
		/// Reference side of IdAnexoNecessarioSubstituto, with the same guard on the
		/// IdAnexoNecessarioSubstituto setter.
		/// </summary>
		private EntityRef<AnexoNecessario> _AnexoNecessario2;

		public void SetIdAnexoNecessario(int? id)
		{
			// Clearing the reference first leaves it without a loaded or assigned value, so the
			// key can be changed without the exception the IdAnexoNecessario setter throws. The
			// key is written through the setter, so PropertyChanging and PropertyChanged are
			// raised.
			AnexoNecessario previousValue = this._AnexoNecessario1.Entity;
			// The entity is set to null before the Remove so that, when the old parent's detach
			// callback runs AnexoNecessario1 = null, that setter finds the reference already null
			// and assigned and does nothing. Example: the parent has Id 5, and
			// SetIdAnexoNecessario(7) is called. This row leaves the parent's AnexoNecessarios,
			// then the key goes from 5 to 7.
			if ((previousValue != null))
			{
				this._AnexoNecessario1.Entity = null;
				previousValue.AnexoNecessarios.Remove(this);
			}
			// Setting Entity to null alone still counts as an assigned value. Only a fresh default
			// EntityRef clears HasLoadedOrAssignedValue so the next line can pass the guard. If id
			// equals the current key, the setter raises no events.
			this._AnexoNecessario1 = default(EntityRef<AnexoNecessario>);
			this.IdAnexoNecessario = id;
		}

		/// <summary>
		/// Alias of AnexoNecessario2, so assigning here moves this row between AnexoNecessarios1
		/// sets and rewrites IdAnexoNecessarioSubstituto exactly as that setter does.
		/// </summary>
		public AnexoNecessario AnexoNecessarioSubstituto
		{
			get { return this.AnexoNecessario2; }
			set { this.AnexoNecessario2 = value; }
		}

		/// <summary>
		/// Plain casts with no range check, so a stored number with no enum member comes back as an
		/// unnamed enum value. The setter goes through LocalUso, so the change event is named
		/// "LocalUso".
		/// </summary>
		public LocalUsoAnexo LocalUsoAnexo
		{
			get { return (LocalUsoAnexo)this.LocalUso; }
			set { this.LocalUso = (int) value; }
		}

		/// <summary>
		/// The result is whatever CanBeExcluded returns for an anonymous projection naming only the
		/// AnexoNecessarioTipoEmprestimos and AnexoNecessarioTipoGarantias collections; the other
		/// collections are not part of that projection.
		/// </summary>
		public bool PodeExcluir()
		{
			return this.CanBeExcluded(a => new {
				a.AnexoNecessarioTipoEmprestimos, 
				a.AnexoNecessarioTipoGarantias
			});
		}
		
		/// <summary>
		/// Every EntitySet gets its attach and detach callbacks here, so adding or removing a child
		/// always updates the child's back-reference. Both EntityRefs start with no loaded or
		/// assigned value, so the two key setters are usable until a reference is set or loaded.
		/// </summary>
		public AnexoNecessario()
		{
			this._Anexos = new EntitySet<Anexo>(new Action<Anexo>(this.attach_Anexos), new Action<Anexo>(this.detach_Anexos));
			this._AnexoDaOfertaProntas = new EntitySet<AnexoDaOfertaPronta>(new Action<AnexoDaOfertaPronta>(this.attach_AnexoDaOfertaProntas), new Action<AnexoDaOfertaPronta>(this.detach_AnexoDaOfertaProntas));
			this._AnexoNecessarios = new EntitySet<AnexoNecessario>(new Action<AnexoNecessario>(this.attach_AnexoNecessarios), new Action<AnexoNecessario>(this.detach_AnexoNecessarios));
			this._AnexoNecessarios1 = new EntitySet<AnexoNecessario>(new Action<AnexoNecessario>(this.attach_AnexoNecessarios1), new Action<AnexoNecessario>(this.detach_AnexoNecessarios1));
			this._AnexoNecessarioTipoEmprestimos = new EntitySet<AnexoNecessarioTipoEmprestimo>(new Action<AnexoNecessarioTipoEmprestimo>(this.attach_AnexoNecessarioTipoEmprestimos), new Action<AnexoNecessarioTipoEmprestimo>(this.detach_AnexoNecessarioTipoEmprestimos));
			this._AnexoNecessarioTipoGarantias = new EntitySet<AnexoNecessarioTipoGarantia>(new Action<AnexoNecessarioTipoGarantia>(this.attach_AnexoNecessarioTipoGarantias), new Action<AnexoNecessarioTipoGarantia>(this.detach_AnexoNecessarioTipoGarantias));
			this._Campos = new EntitySet<Campo>(new Action<Campo>(this.attach_Campos), new Action<Campo>(this.detach_Campos));
			this._PendenciaDeAnexoNecessarios = new EntitySet<PendenciaDeAnexoNecessario>(new Action<PendenciaDeAnexoNecessario>(this.attach_PendenciaDeAnexoNecessarios), new Action<PendenciaDeAnexoNecessario>(this.detach_PendenciaDeAnexoNecessarios));
			this._AnexoNecessario1 = default(EntityRef<AnexoNecessario>);
			this._AnexoNecessario2 = default(EntityRef<AnexoNecessario>);
		}
		
		/// <summary>
		/// The database generates this identity value, and AutoSync.OnInsert reads it back after
		/// insert. Like every column here, UpdateCheck.Never keeps it out of optimistic concurrency
		/// checks on update.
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
				// The same pattern is used by every column setter: equal values raise nothing.
				// PropertyChanging runs before the field changes, so a tracker can record the
				// original state first.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The column is VarChar(200) NOT NULL and CanBeNull is false, but the setter checks
		/// neither null nor length; the database enforces them on submit.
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
					this.SendPropertyChanging();
					this._Descricao = value;
					this.SendPropertyChanged("Descricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DicaAoAnexar", DbType="VarChar(MAX)")]
		public string DicaAoAnexar
		{
			get
			{
				return this._DicaAoAnexar;
			}
			set
			{
				if ((this._DicaAoAnexar != value))
				{
					this.SendPropertyChanging();
					this._DicaAoAnexar = value;
					this.SendPropertyChanged("DicaAoAnexar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DicaParaOAnalista", DbType="VarChar(MAX)")]
		public string DicaParaOAnalista
		{
			get
			{
				return this._DicaParaOAnalista;
			}
			set
			{
				if ((this._DicaParaOAnalista != value))
				{
					this.SendPropertyChanging();
					this._DicaParaOAnalista = value;
					this.SendPropertyChanged("DicaParaOAnalista");
				}
			}
		}
		
		/// <summary>
		/// Raw column behind LocalUsoAnexo; any int is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_LocalUso", DbType="Int NOT NULL")]
		public int LocalUso
		{
			get
			{
				return this._LocalUso;
			}
			set
			{
				if ((this._LocalUso != value))
				{
					this.SendPropertyChanging();
					this._LocalUso = value;
					this.SendPropertyChanged("LocalUso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Multiplo", DbType="Bit NOT NULL")]
		public bool Multiplo
		{
			get
			{
				return this._Multiplo;
			}
			set
			{
				if ((this._Multiplo != value))
				{
					this.SendPropertyChanging();
					this._Multiplo = value;
					this.SendPropertyChanged("Multiplo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_SolicitarVencimentoAoCadastrar", DbType="Bit NOT NULL")]
		public bool SolicitarVencimentoAoCadastrar
		{
			get
			{
				return this._SolicitarVencimentoAoCadastrar;
			}
			set
			{
				if ((this._SolicitarVencimentoAoCadastrar != value))
				{
					this.SendPropertyChanging();
					this._SolicitarVencimentoAoCadastrar = value;
					this.SendPropertyChanged("SolicitarVencimentoAoCadastrar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_SolicitarQuandoEmpregador", DbType="Bit NOT NULL")]
		public bool SolicitarQuandoEmpregador
		{
			get
			{
				return this._SolicitarQuandoEmpregador;
			}
			set
			{
				if ((this._SolicitarQuandoEmpregador != value))
				{
					this.SendPropertyChanging();
					this._SolicitarQuandoEmpregador = value;
					this.SendPropertyChanged("SolicitarQuandoEmpregador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_SolicitarJustificativaBacenVencido", DbType="Bit NOT NULL")]
		public bool SolicitarJustificativaBacenVencido
		{
			get
			{
				return this._SolicitarJustificativaBacenVencido;
			}
			set
			{
				if ((this._SolicitarJustificativaBacenVencido != value))
				{
					this.SendPropertyChanging();
					this._SolicitarJustificativaBacenVencido = value;
					this.SendPropertyChanged("SolicitarJustificativaBacenVencido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Obrigatorio", DbType="Bit NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Ativo", DbType="Bit NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Ordem", DbType="Int NOT NULL")]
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
		
		/// <summary>
		/// Nullable years value; the lifted != treats null to null as no change, but null to 0 as a
		/// change that raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AnosVencimento", DbType="Int")]
		public int? AnosVencimento
		{
			get
			{
				return this._AnosVencimento;
			}
			set
			{
				if ((this._AnosVencimento != value))
				{
					this.SendPropertyChanging();
					this._AnosVencimento = value;
					this.SendPropertyChanged("AnosVencimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ObrigatorioPdf", DbType="Bit NOT NULL")]
		public bool ObrigatorioPdf
		{
			get
			{
				return this._ObrigatorioPdf;
			}
			set
			{
				if ((this._ObrigatorioPdf != value))
				{
					this.SendPropertyChanging();
					this._ObrigatorioPdf = value;
					this.SendPropertyChanged("ObrigatorioPdf");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AdicionarCodigoPropostaQuandoPdf", DbType="Bit NOT NULL")]
		public bool AdicionarCodigoPropostaQuandoPdf
		{
			get
			{
				return this._AdicionarCodigoPropostaQuandoPdf;
			}
			set
			{
				if ((this._AdicionarCodigoPropostaQuandoPdf != value))
				{
					this.SendPropertyChanging();
					this._AdicionarCodigoPropostaQuandoPdf = value;
					this.SendPropertyChanged("AdicionarCodigoPropostaQuandoPdf");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_EnviarDuranteIntegracao", DbType="Bit NOT NULL")]
		public bool EnviarDuranteIntegracao
		{
			get
			{
				return this._EnviarDuranteIntegracao;
			}
			set
			{
				if ((this._EnviarDuranteIntegracao != value))
				{
					this.SendPropertyChanging();
					this._EnviarDuranteIntegracao = value;
					this.SendPropertyChanged("EnviarDuranteIntegracao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DeveSerAnexadoAoKit", DbType="Bit NOT NULL")]
		public bool DeveSerAnexadoAoKit
		{
			get
			{
				return this._DeveSerAnexadoAoKit;
			}
			set
			{
				if ((this._DeveSerAnexadoAoKit != value))
				{
					this.SendPropertyChanging();
					this._DeveSerAnexadoAoKit = value;
					this.SendPropertyChanged("DeveSerAnexadoAoKit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro", DbType="Bit NOT NULL")]
		public bool DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro
		{
			get
			{
				return this._DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro;
			}
			set
			{
				if ((this._DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro != value))
				{
					this.SendPropertyChanging();
					this._DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro = value;
					this.SendPropertyChanged("DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_SolicitarEmissaoAoCadastrar", DbType="Bit NOT NULL")]
		public bool SolicitarEmissaoAoCadastrar
		{
			get
			{
				return this._SolicitarEmissaoAoCadastrar;
			}
			set
			{
				if ((this._SolicitarEmissaoAoCadastrar != value))
				{
					this.SendPropertyChanging();
					this._SolicitarEmissaoAoCadastrar = value;
					this.SendPropertyChanged("SolicitarEmissaoAoCadastrar");
				}
			}
		}
		
		/// <summary>
		/// Raw self-referencing key. It cannot be changed while AnexoNecessario1 is loaded or
		/// assigned; use SetIdAnexoNecessario or assign AnexoNecessario1 instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexoNecessario", DbType="Int")]
		public int? IdAnexoNecessario
		{
			get
			{
				return this._IdAnexoNecessario;
			}
			set
			{
				if ((this._IdAnexoNecessario != value))
				{
					// This check runs only when the value actually differs, so writing the same
					// key back never throws, even with the reference loaded.
					if (this._AnexoNecessario1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnexoNecessario = value;
					this.SendPropertyChanged("IdAnexoNecessario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_VisivelNaCelulaDeDigitacao", DbType="Bit NOT NULL")]
		public bool VisivelNaCelulaDeDigitacao
		{
			get
			{
				return this._VisivelNaCelulaDeDigitacao;
			}
			set
			{
				if ((this._VisivelNaCelulaDeDigitacao != value))
				{
					this.SendPropertyChanging();
					this._VisivelNaCelulaDeDigitacao = value;
					this.SendPropertyChanged("VisivelNaCelulaDeDigitacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_SolicitarValorDaComprovacao", DbType="Bit NOT NULL")]
		public bool SolicitarValorDaComprovacao
		{
			get
			{
				return this._SolicitarValorDaComprovacao;
			}
			set
			{
				if ((this._SolicitarValorDaComprovacao != value))
				{
					this.SendPropertyChanging();
					this._SolicitarValorDaComprovacao = value;
					this.SendPropertyChanged("SolicitarValorDaComprovacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DicaEmAlertaParaDossie", DbType="Bit NOT NULL")]
		public bool DicaEmAlertaParaDossie
		{
			get
			{
				return this._DicaEmAlertaParaDossie;
			}
			set
			{
				if ((this._DicaEmAlertaParaDossie != value))
				{
					this.SendPropertyChanging();
					this._DicaEmAlertaParaDossie = value;
					this.SendPropertyChanged("DicaEmAlertaParaDossie");
				}
			}
		}
		
		/// <summary>
		/// Mapped as VarChar(50) NOT NULL with CanBeNull false; no length or null check happens
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DescricaoParaContratacao", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string DescricaoParaContratacao
		{
			get
			{
				return this._DescricaoParaContratacao;
			}
			set
			{
				if ((this._DescricaoParaContratacao != value))
				{
					this.SendPropertyChanging();
					this._DescricaoParaContratacao = value;
					this.SendPropertyChanged("DescricaoParaContratacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DeveSerAnexadoAoKitAssinaturaEletronica", DbType="Bit NOT NULL")]
		public bool DeveSerAnexadoAoKitAssinaturaEletronica
		{
			get
			{
				return this._DeveSerAnexadoAoKitAssinaturaEletronica;
			}
			set
			{
				if ((this._DeveSerAnexadoAoKitAssinaturaEletronica != value))
				{
					this.SendPropertyChanging();
					this._DeveSerAnexadoAoKitAssinaturaEletronica = value;
					this.SendPropertyChanged("DeveSerAnexadoAoKitAssinaturaEletronica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ApresentarIndividualmenteNoKit", DbType="Bit NOT NULL")]
		public bool ApresentarIndividualmenteNoKit
		{
			get
			{
				return this._ApresentarIndividualmenteNoKit;
			}
			set
			{
				if ((this._ApresentarIndividualmenteNoKit != value))
				{
					this.SendPropertyChanging();
					this._ApresentarIndividualmenteNoKit = value;
					this.SendPropertyChanged("ApresentarIndividualmenteNoKit");
				}
			}
		}
		
		/// <summary>
		/// Same guard as IdAnexoNecessario, but tied to _AnexoNecessario2. Once the substitute
		/// reference is loaded or assigned, change it through AnexoNecessario2 or
		/// AnexoNecessarioSubstituto.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexoNecessarioSubstituto", DbType="Int")]
		public int? IdAnexoNecessarioSubstituto
		{
			get
			{
				return this._IdAnexoNecessarioSubstituto;
			}
			set
			{
				if ((this._IdAnexoNecessarioSubstituto != value))
				{
					if (this._AnexoNecessario2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnexoNecessarioSubstituto = value;
					this.SendPropertyChanged("IdAnexoNecessarioSubstituto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Finame", DbType="Bit NOT NULL")]
		public bool Finame
		{
			get
			{
				return this._Finame;
			}
			set
			{
				if ((this._Finame != value))
				{
					this.SendPropertyChanging();
					this._Finame = value;
					this.SendPropertyChanged("Finame");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DeveCopiarAoDuplicar", DbType="Bit NOT NULL")]
		public bool DeveCopiarAoDuplicar
		{
			get
			{
				return this._DeveCopiarAoDuplicar;
			}
			set
			{
				if ((this._DeveCopiarAoDuplicar != value))
				{
					this.SendPropertyChanging();
					this._DeveCopiarAoDuplicar = value;
					this.SendPropertyChanged("DeveCopiarAoDuplicar");
				}
			}
		}
		
		/// <summary>
		/// Nullable int column exposed as-is, with no enum mapping in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Tipo", DbType="Int")]
		public int? Tipo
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_FluxoAntigo", DbType="Bit NOT NULL")]
		public bool FluxoAntigo
		{
			get
			{
				return this._FluxoAntigo;
			}
			set
			{
				if ((this._FluxoAntigo != value))
				{
					this.SendPropertyChanging();
					this._FluxoAntigo = value;
					this.SendPropertyChanged("FluxoAntigo");
				}
			}
		}
		
		/// <summary>
		/// Each one-to-many association here links this Id to the child's IdAnexoNecessario. The
		/// setter replaces the contents of the existing set rather than the set itself, so the
		/// attach and detach callbacks run for the children added and removed.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_Anexo", Storage="_Anexos", ThisKey="Id", OtherKey="IdAnexoNecessario")]
		public EntitySet<Anexo> Anexos
		{
			get
			{
				return this._Anexos;
			}
			set
			{
				this._Anexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_AnexoDaOfertaPronta", Storage="_AnexoDaOfertaProntas", ThisKey="Id", OtherKey="IdAnexoNecessario")]
		public EntitySet<AnexoDaOfertaPronta> AnexoDaOfertaProntas
		{
			get
			{
				return this._AnexoDaOfertaProntas;
			}
			set
			{
				this._AnexoDaOfertaProntas.Assign(value);
			}
		}
		
		/// <summary>
		/// This association has the same Name as the one on AnexoNecessario1, which pairs the two
		/// as opposite ends of one relation over IdAnexoNecessario.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_AnexoNecessario", Storage="_AnexoNecessarios", ThisKey="Id", OtherKey="IdAnexoNecessario")]
		public EntitySet<AnexoNecessario> AnexoNecessarios
		{
			get
			{
				return this._AnexoNecessarios;
			}
			set
			{
				this._AnexoNecessarios.Assign(value);
			}
		}
		
		/// <summary>
		/// Paired by Name with AnexoNecessario2 over IdAnexoNecessarioSubstituto, not
		/// IdAnexoNecessario.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_AnexoNecessario1", Storage="_AnexoNecessarios1", ThisKey="Id", OtherKey="IdAnexoNecessarioSubstituto")]
		public EntitySet<AnexoNecessario> AnexoNecessarios1
		{
			get
			{
				return this._AnexoNecessarios1;
			}
			set
			{
				this._AnexoNecessarios1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_AnexoNecessarioTipoEmprestimo", Storage="_AnexoNecessarioTipoEmprestimos", ThisKey="Id", OtherKey="IdAnexoNecessario")]
		public EntitySet<AnexoNecessarioTipoEmprestimo> AnexoNecessarioTipoEmprestimos
		{
			get
			{
				return this._AnexoNecessarioTipoEmprestimos;
			}
			set
			{
				this._AnexoNecessarioTipoEmprestimos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_AnexoNecessarioTipoGarantia", Storage="_AnexoNecessarioTipoGarantias", ThisKey="Id", OtherKey="IdAnexoNecessario")]
		public EntitySet<AnexoNecessarioTipoGarantia> AnexoNecessarioTipoGarantias
		{
			get
			{
				return this._AnexoNecessarioTipoGarantias;
			}
			set
			{
				this._AnexoNecessarioTipoGarantias.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_Campo", Storage="_Campos", ThisKey="Id", OtherKey="IdAnexoNecessario")]
		public EntitySet<Campo> Campos
		{
			get
			{
				return this._Campos;
			}
			set
			{
				this._Campos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_PendenciaDeAnexoNecessario", Storage="_PendenciaDeAnexoNecessarios", ThisKey="Id", OtherKey="IdAnexoNecessario")]
		public EntitySet<PendenciaDeAnexoNecessario> PendenciaDeAnexoNecessarios
		{
			get
			{
				return this._PendenciaDeAnexoNecessarios;
			}
			set
			{
				this._PendenciaDeAnexoNecessarios.Assign(value);
			}
		}
		
		/// <summary>
		/// Foreign-key side over IdAnexoNecessario. The setter writes the backing field directly,
		/// so it skips the key setter's guard and raises change events named "AnexoNecessario1"
		/// only.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_AnexoNecessario", Storage="_AnexoNecessario1", ThisKey="IdAnexoNecessario", OtherKey="Id", IsForeignKey=true)]
		public AnexoNecessario AnexoNecessario1
		{
			get
			{
				return this._AnexoNecessario1.Entity;
			}
			set
			{
				AnexoNecessario previousValue = this._AnexoNecessario1.Entity;
				// The second test lets a first assignment proceed even when both sides are null.
				// Assigning null on a new row still marks the reference as assigned and sets the
				// key to null.
				if (((previousValue != value) 
							|| (this._AnexoNecessario1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first makes the old parent's detach callback, which sets
						// AnexoNecessario1 = null, see no difference and return without recursing.
						this._AnexoNecessario1.Entity = null;
						previousValue.AnexoNecessarios.Remove(this);
					}
					this._AnexoNecessario1.Entity = value;
					if ((value != null))
					{
						// Add fires the new parent's attach callback, which assigns
						// AnexoNecessario1 = this again. The entity was already stored one line
						// up, so that nested call sees the same value with an assigned reference
						// and does nothing.
						value.AnexoNecessarios.Add(this);
						// The key copies value.Id as it is at this moment, so a parent not yet
						// inserted gives whatever Id it currently holds.
						this._IdAnexoNecessario = value.Id;
					}
					else
					{
						this._IdAnexoNecessario = default(Nullable<int>);
					}
					this.SendPropertyChanged("AnexoNecessario1");
				}
			}
		}
		
		/// <summary>
		/// Mirrors AnexoNecessario1, using AnexoNecessarios1 on the other row and the
		/// IdAnexoNecessarioSubstituto key, with events named "AnexoNecessario2".
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_AnexoNecessario1", Storage="_AnexoNecessario2", ThisKey="IdAnexoNecessarioSubstituto", OtherKey="Id", IsForeignKey=true)]
		public AnexoNecessario AnexoNecessario2
		{
			get
			{
				return this._AnexoNecessario2.Entity;
			}
			set
			{
				AnexoNecessario previousValue = this._AnexoNecessario2.Entity;
				if (((previousValue != value) 
							|| (this._AnexoNecessario2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the Remove for the same reason as in AnexoNecessario1:
						// the old row's detach_AnexoNecessarios1 callback then finds nothing to
						// change.
						this._AnexoNecessario2.Entity = null;
						previousValue.AnexoNecessarios1.Remove(this);
					}
					this._AnexoNecessario2.Entity = value;
					if ((value != null))
					{
						value.AnexoNecessarios1.Add(this);
						this._IdAnexoNecessarioSubstituto = value.Id;
					}
					else
					{
						this._IdAnexoNecessarioSubstituto = default(Nullable<int>);
					}
					this.SendPropertyChanged("AnexoNecessario2");
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty-name args before any column, reference or child collection
		/// of this row changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change, naming the column or reference property. Child collection
		/// callbacks raise only PropertyChanging, never this.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can intercept change notification. No property name is passed,
		/// because every call reuses emptyChangingEventArgs.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates a new args object per call carrying the given name; nothing is raised when there
		/// are no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the Anexos set when a child is added. It notifies that this row changes, then
		/// points the child back here so both sides agree.
		/// </summary>
		private void attach_Anexos(global::TelroZa.Context.Anexo entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = this;
		}
		
		/// <summary>
		/// Called when a child leaves Anexos; nulling the child's reference is what clears its link
		/// to this row.
		/// </summary>
		private void detach_Anexos(global::TelroZa.Context.Anexo entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = null;
		}
		
		/// <summary>
		/// Same back-reference step for AnexoDaOfertaProntas, run when a child is added.
		/// </summary>
		private void attach_AnexoDaOfertaProntas(global::TelroZa.Context.AnexoDaOfertaPronta entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = this;
		}
		
		/// <summary>
		/// Clears the child's AnexoNecessario when it leaves AnexoDaOfertaProntas.
		/// </summary>
		private void detach_AnexoDaOfertaProntas(global::TelroZa.Context.AnexoDaOfertaPronta entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = null;
		}
		
		/// <summary>
		/// Uses the AnexoNecessario1 setter shown above, so the child leaves its previous parent's
		/// AnexoNecessarios and its IdAnexoNecessario becomes this Id.
		/// </summary>
		private void attach_AnexoNecessarios(AnexoNecessario entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario1 = this;
		}

		/// <summary>
		/// The child's AnexoNecessario1 becomes null, which in that setter sets its
		/// IdAnexoNecessario to null.
		/// </summary>
		private void detach_AnexoNecessarios(AnexoNecessario entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario1 = null;
		}

		/// <summary>
		/// Goes through AnexoNecessario2, not AnexoNecessario1, so the child's
		/// IdAnexoNecessarioSubstituto, not its IdAnexoNecessario, becomes this Id.
		/// </summary>
		private void attach_AnexoNecessarios1(AnexoNecessario entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario2 = this;
		}

		/// <summary>
		/// Through AnexoNecessario2, this sets the child's IdAnexoNecessarioSubstituto to null.
		/// </summary>
		private void detach_AnexoNecessarios1(AnexoNecessario entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario2 = null;
		}
		
		/// <summary>
		/// Adding to AnexoNecessarioTipoEmprestimos points the child's AnexoNecessario at this row.
		/// </summary>
		private void attach_AnexoNecessarioTipoEmprestimos(global::TelroZa.Context.AnexoNecessarioTipoEmprestimo entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = this;
		}
		
		/// <summary>
		/// Removing from AnexoNecessarioTipoEmprestimos nulls the child's AnexoNecessario.
		/// </summary>
		private void detach_AnexoNecessarioTipoEmprestimos(global::TelroZa.Context.AnexoNecessarioTipoEmprestimo entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = null;
		}
		
		/// <summary>
		/// Adding to AnexoNecessarioTipoGarantias points the child's AnexoNecessario at this row.
		/// </summary>
		private void attach_AnexoNecessarioTipoGarantias(global::TelroZa.Context.AnexoNecessarioTipoGarantia entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = this;
		}
		
		/// <summary>
		/// Removing from AnexoNecessarioTipoGarantias nulls the child's AnexoNecessario.
		/// </summary>
		private void detach_AnexoNecessarioTipoGarantias(global::TelroZa.Context.AnexoNecessarioTipoGarantia entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = null;
		}
		
		/// <summary>
		/// Adding to Campos points the child's AnexoNecessario at this row.
		/// </summary>
		private void attach_Campos(global::TelroZa.Context.Campo entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = this;
		}
		
		/// <summary>
		/// Removing from Campos nulls the child's AnexoNecessario.
		/// </summary>
		private void detach_Campos(global::TelroZa.Context.Campo entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = null;
		}
		
		/// <summary>
		/// Adding to PendenciaDeAnexoNecessarios points the child's AnexoNecessario at this row.
		/// </summary>
		private void attach_PendenciaDeAnexoNecessarios(global::TelroZa.Context.PendenciaDeAnexoNecessario entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = this;
		}
		
		/// <summary>
		/// Removing from PendenciaDeAnexoNecessarios nulls the child's AnexoNecessario.
		/// </summary>
		private void detach_PendenciaDeAnexoNecessarios(global::TelroZa.Context.PendenciaDeAnexoNecessario entity)
		{
			this.SendPropertyChanging();
			entity.AnexoNecessario = null;
		}
	}
}

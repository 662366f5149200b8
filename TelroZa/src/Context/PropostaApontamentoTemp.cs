/*
 * Maps dbo.PropostaApontamentoTemp rows as plain value holders: setters store values without
 * raising any change notification, and no column is marked as primary key.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PropostaApontamentoTemp")]
	public class PropostaApontamentoTemp
	{
		
		/// <summary>
		/// Nullable, so a row may carry an IdApontamento with no proposta.
		/// </summary>
		private System.Nullable<int> _IdProposta;
		
		private int _IdApontamento;
		
		public PropostaApontamentoTemp()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProposta", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdProposta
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdApontamento", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdApontamento
		{
			get
			{
				return this._IdApontamento;
			}
			set
			{
				if ((this._IdApontamento != value))
				{
					this._IdApontamento = value;
				}
			}
		}
	}
}

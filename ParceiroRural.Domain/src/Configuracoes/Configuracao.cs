using ParceiroRural.Domain.Helpers;
using System;

namespace ParceiroRural.Domain.Configuracoes
{
    /// <summary>
    ///     Classe que representa uma configuração salva
    /// </summary>
    public sealed class Configuracao
    {
        /// <summary>
        ///     Identificador único da configuração
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///     Chave da configuração
        /// </summary>
        public string Chave { get; set; }

        /// <summary>
        ///     Valor da configuração
        /// </summary>
        public string Valor { get; set; }

        /// <summary>
        ///     Transforma uma configuração bruta em uma configuração tipada
        /// </summary>
        internal Configuracao<T> Tipada<T>()
        {
            // The typed wrapper shares this instance, so setting Valor on it changes this object's
            // Valor too.
            return new Configuracao<T>(this);
        }
    }

    /// <summary>
    ///     Versão de configuração que contem a formatação por tipo
    /// </summary>
    /// <typeparam name="T">
    ///     Tipo que a configuração terá na troca de valor
    /// </typeparam>
    internal sealed class Configuracao<T>
    {
        private readonly Configuracao _configuracao;

        /// <summary>
        ///     Inicia a classe de configuração tipada do zero
        /// </summary>
        /// <param name="chave">
        ///     Nova chave de configuração
        /// </param>
        public Configuracao(string chave)
        {
            _configuracao = new Configuracao { Chave = chave };
        }

        /// <summary>
        ///     Inicia a configuração tipada a partir de uma configuração bruta
        /// </summary>
        /// <param name="configuracao">
        ///     Configuração bruta que será tipada
        /// </param>
        public Configuracao(Configuracao configuracao)
        {
            _configuracao = configuracao;
        }

        /// <summary>
        ///     Chave da configuração
        /// </summary>
        public string Chave => _configuracao.Chave;

        /// <summary>
        ///     Valor da configuração tipado
        /// </summary>
        public T Valor
        {
            // A null stored value reads as the default of T, so an int reads 0 and an int? reads
            // null.
            get => Converter<T>(_configuracao.Valor);
            // The value is stored as text in the default application culture, the same culture
            // used when reading it back.
            set => _configuracao.Valor = Converter<string>(value);
        }

        private static TValor Converter<TValor>(object valor)
        {
            if (valor == null)
                return default;

            (Type tipo, var nullable) = (typeof(TValor), Nullable.GetUnderlyingType(typeof(TValor)));

            if (nullable != null)
                tipo = nullable;

            // Text that cannot be parsed as the target type throws rather than giving a default.
            return (TValor) Convert.ChangeType(valor, tipo, App.CulturaPadrao);
        }

        /// <summary>
        /// Lets a typed setting be passed where the raw entity is expected; it hands back the
        /// wrapped instance itself.
        /// </summary>
        public static implicit operator Configuracao(Configuracao<T> configuracao)
        {
            return configuracao._configuracao;
        }
    }
}

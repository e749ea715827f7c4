using System.Collections.Generic;
using System.Linq;

namespace ZenraVel.Retornos
{
    /// <summary>
    /// Classe será retornado pelos métodos de serviço da aplicação
    /// </summary>
    /// <typeparam name="T">Tipagem do retorno do método</typeparam>
    public class Retorno<T>
    {
        /// <summary>
        /// Informa se o processamento foi bem sucedido
        /// </summary>
        public bool Sucesso { get; set; }

        /// <summary>
        /// Mensagem de resposta complementar
        /// </summary>
        public string Mensagem { get; set; } = string.Empty;

        /// <summary>
        /// This list is public, so Newtonsoft.Json serializes it alongside ErrosValidacao, and the
        /// same errors appear twice in the JSON.
        /// </summary>
        public List<string> _errosValidacao { get; set; } = new List<string>();

        /// <summary>
        /// Listagem de erros
        /// </summary>
        public List<string> ErrosValidacao
        {
            get { return _errosValidacao; }
            // Assigning appends rather than replaces. Any non-empty list also sets Sucesso to
            // false, while an empty list changes nothing. Assigning null throws from Any().
            set
            {
                if (value.Any())
                {
                    Sucesso = false;
                    _errosValidacao.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Retorna os dados manuseados pelo serviço
        /// </summary>
        public T Data { get; set; }

        /// <summary>
        /// Construtor da classe Retorno
        /// Responsavel por inicializar a listagem da propriedade ErrosValidacao
        /// </summary>
        public Retorno()
        {
            // Every result starts as a success. The empty list assigned below leaves both Sucesso
            // and the error list untouched.
            Sucesso = true;
            ErrosValidacao = new List<string>();
        }

        /// <summary>
        /// Construtor da classe Retorno
        /// </summary>
        /// <param name="data">Retorno a ser enviado ao sistema solicitante</param>
        public Retorno(T data)
            : this()
        {
            this.Data = data;
        }
    }

    /// <summary>
    /// Classe será retornado pelos métodos de serviço da aplicação
    /// </summary>
    public class Retorno
    {
        /// <summary>
        /// Mensagem de resposta complementar
        /// </summary>
        public string Mensagem { get; set; } = string.Empty;
        
        /// <summary>
        /// Listagem de erros
        /// </summary>
        public List<string> ErrosValidacao { get; set; } = new List<string>();

        /// <summary>
        /// Construtor da classe Retorno
        /// Responsavel por inicializar a listagem da propriedade ErrosValidacao
        /// </summary>
        public Retorno()
        {
            // In this non-generic class ErrosValidacao is a plain auto-property. Assigning it
            // replaces the list and does not touch Sucesso.
            Sucesso = true;
            ErrosValidacao = new List<string>();
        }

        /// <summary>
        /// Informa se o processamento foi bem sucedido
        /// </summary>
        public bool Sucesso { get; set; }

        /// <summary>
        /// Retorna os dados manuseados pelo serviço
        /// </summary>
        public object Data { get; set; }
    }
}

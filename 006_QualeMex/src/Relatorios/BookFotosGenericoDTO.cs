/*
 * Flat record with no logic that pairs one Imagem string with descriptive text fields and a
 * DateTime stamp.
 */
using System;

namespace QualeMex.Relatorios
{
    public class BookFotosGenericoDTO
    {
        public string GUID { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
        public string Cliente { get; set; }
        public string CNPJ { get; set; }
        public string Executor { get; set; }
        public string Endereco { get; set; }
        public string Indicador { get; set; }
        public string Regional { get; set; }
        public string Filial { get; set; }
        public string Superior { get; set; }
        /// <summary>
        /// This is the only DateTime member and it is not nullable, so an instance where it is
        /// never set reads as DateTime.MinValue.
        /// </summary>
        public DateTime DataInclusao { get; set; }
    }

}

/*
 * Flat row joining an image record (ids, GUID, Imagem, Observacao, form type, DataInclusao) with
 * client, address, executor and hierarchy text; it has no logic and no CampoApp markers.
 */
using System;

namespace QualeMex.Relatorios
{
	#region RelatorioAvaliacaoImagemDTO
	public class RelatorioAvaliacaoImagemDTO
	{
        #region Propriedades
        public int IdAvaliacaoImagem { get; set; }
        public int IdAvaliacao { get; set; }
        /// <summary>
        /// GUID is kept as a string, so equality is a text comparison and case differences matter
        /// unless values are normalised.
        /// </summary>
        public string GUID { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
        public int IdTipoFormulario { get; set; }
        public string TipoFormulario { get; set; }
        /// <summary>
        /// DataInclusao is a non-nullable DateTime, so an unset value is DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime DataInclusao { get; set; }
        public string Cliente { get; set; }
        /// <summary>
        /// CNPJCliente and the CEP below are strings, so any leading zeros are kept as given.
        /// </summary>
        public string CNPJCliente { get; set; }
        public string Executor { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string CEP { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public string Indicador { get; set; }
        public string Regional { get; set; }
        public string Filial { get; set; }
        public string Criterio { get; set; }
        public string Superior { get; set; }
        public string Codigo { get; set; }
        public string Questionario { get; set; }
        public string SenhaSemana { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioAvaliacaoImagemDTO
}

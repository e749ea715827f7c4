/*
 * Holds one user's row with image, name, date, colour, flags and cargo id, plus a nested list of
 * RelatorioDetalhePesquisaIndicadorDTO; Valor, Indicador and Ordem are unmarked here, while the
 * nested type marks its own Valor and Indicador.
 */
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Relatorios
{
    #region RelatorioDetalhePesquisaDTO
    public class RelatorioDetalhePesquisaDTO
    {
        #region Propriedades
        [CampoApp]
        public string Imagem { get; set; }

        [CampoApp]
        public int IdUsuario { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        /// <summary>
        /// Data is a non-nullable DateTime, so an unset value is DateTime.MinValue rather than
        /// null.
        /// </summary>
        [CampoApp]
        public DateTime Data { get; set; }

        public int Valor { get; set; }
        public string Indicador { get; set; }

        [CampoApp]
        public string Cor { get; set; }

        public int Ordem { get; set; }

        [CampoApp]
        public bool Performance { get; set; }

        [CampoApp]
        public bool CheckInPendente { get; set; }

        [CampoApp]
        public int IdTipoCargo { get; set; }

        [CampoApp]
        public virtual List<RelatorioDetalhePesquisaIndicadorDTO> ListaRelatorioDetalhePesquisaIndicadorDTO { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioDetalhePesquisaDTO
}

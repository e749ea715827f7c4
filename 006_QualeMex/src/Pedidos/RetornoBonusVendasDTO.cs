/*
 * Groups results for return: Descricao and the two lists are marked CampoApp, while the unmarked
 * flat properties repeat the fields of BonusVendasDTO and RetornoRealizadoBonusVendasDTO, so one
 * flat row can hold values of either child shape.
 */
using System.Collections.Generic;

using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    #region RetornoBonusVendasDTO
    public class RetornoBonusVendasDTO
    {
        #region Propriedades
        [CampoApp]
        public string Descricao { get; set; }
        public string Titulo { get; set; }
        public string Indicador { get; set; }
        public string Valor { get; set; }
        public int IdTipoIndicador { get; set; }

        public int IdUsuario { get; set; }

        public string Usuario { get; set; }

        public string Item { get; set; }

        public int TipoPorcentagem { get; set; }

        public string Porcentagem { get; set; }

        public string ValorAtingimento { get; set; }

        public decimal RealQuantidade { get; set; }

        public string ValorRemuneracao { get; set; }

        /// <summary>
        /// Neither list has an initializer, so both stay null until assigned and must be checked
        /// before enumerating.
        /// </summary>
        [CampoApp]
        public List<BonusVendasDTO> ListaBonusVendas { get; set; }

        [CampoApp]
        public List<RetornoRealizadoBonusVendasDTO> ListaRetornoRealizadoBonusVendas { get; set; }
        #endregion Propriedades
    }
    #endregion RetornoBonusVendasDTO
}

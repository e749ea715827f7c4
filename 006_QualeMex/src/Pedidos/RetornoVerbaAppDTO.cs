/*
 * Wraps two decimal totals with a list of VerbaAppDTO entries, all marked CampoApp; the virtual
 * list has no initializer and stays null until assigned.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Pedidos
{
    #region RetornoVerbaAppDTO
    public class RetornoVerbaAppDTO
    {
        #region Propriedades
        [CampoApp]
        public decimal VerbaTotalBonificacao { get; set; }

        [CampoApp]
        public decimal VerbaTotalDescontoNota { get; set; }

        [CampoApp]
        public virtual List<VerbaAppDTO> Lista { get; set; }
        #endregion Propriedades
    }
    #endregion RetornoVerbaAppDTO
}

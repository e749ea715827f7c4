/*
 * Declares a WCF service contract whose two operations each take company and user ids and return
 * PlantaDTO or AmbientesPlantaDTO lists wrapped in Retorno.
 */
using QualeMex.Global;
using ZenraVel.Retornos;
using System.Collections.Generic;
using System.ServiceModel;

namespace BririRex.Web.Planta {
    [ServiceContract()]
    public interface IServiceWebPlanta
    {
        [OperationContract()]
        Retorno<List<PlantaDTO>> SelectPlantas(int IdCompanhia, int IdUsuario);

        [OperationContract()]
        Retorno<List<AmbientesPlantaDTO>> SelectAmbientesPlanta(int IdCompanhia, int IdUsuario, string descricao);
    }

}

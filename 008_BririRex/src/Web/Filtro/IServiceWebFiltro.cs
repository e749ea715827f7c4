/*
 * Declares a WCF service contract whose operations each return a list of FiltroUnicoDTO items,
 * wrapped in Retorno, for one filter. Every operation takes the company id and the user id, and
 * all but two also take a role-type id. Some also receive an array of company ids. The regions
 * only group the operations by area and have no effect on the contract.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using ZenraVel.Retornos;
using QualeMex.Filtro;

namespace BririRex.Web.Filtro
{
    /// <summary>
    /// A method is exposed to clients only because it carries OperationContract, so a method added
    /// here without that attribute is not callable remotely. WCF requires operation names to be
    /// unique within a contract, so an overload of any of these names would need an explicit Name.
    /// </summary>
    [ServiceContract]
    public interface IServiceWebFiltro
    {
        #region "FiltroComum"

        /// <summary>
        /// WCF uses parameter names as element names in the message. Renaming IdEmpresa, IdUsuario,
        /// IdTipoCargo or IdEmpresas therefore changes the wire contract that existing clients are
        /// bound to.
        /// </summary>
        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroBandeira(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas);

        /// <summary>
        /// Operations with IdEmpresas take an array next to the single IdEmpresa. Nothing in the
        /// contract rules out a null or empty array, so either can arrive from a client.
        /// </summary>
        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroCargo(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroCategoria(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroCategoriaSports(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroCliente(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroDiretoria(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroEscola(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroFamilia(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroFilial(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroMarca(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroProduto(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroProdutoSports(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroAluno(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroRede(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroRegional(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroSubCategoria(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroUsuario(int IdEmpresa, int IdUsuario, int IdTipoCargo, int[] IdEmpresas);

        
        /// <summary>
        /// SelectFiltroFormulario is a separate operation from SelectFiltroFormularioFacilities
        /// further down, and changing one does not change the other.
        /// </summary>
        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroFormulario(int IdEmpresa, int IdUsuario, int IdTipoCargo);


        #endregion

        #region "Lead"

        /// <summary>
        /// The Lead operations take only the three scalar ids and no company array.
        /// </summary>
        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoProdutoLead(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoFaseLead(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoOrigemLead(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoOpcaoProdutoLead(int IdEmpresa, int IdUsuario, int IdTipoCargo);


        #endregion

        #region "Cliente"

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroTipoCliente(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        #endregion

        #region "Facilities"

        /// <summary>
        /// The Facilities and Equipamento regions follow the same pattern: one operation per filter
        /// list, with the same return type and the three scalar ids.
        /// </summary>
        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroPredio(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroCronograma(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroCNPJ(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        #endregion

        #region "Equipamento"

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroTagQRCode(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        #endregion

        #region "PlanoAcao"
        /// <summary>
        /// SelectFiltroLocais and SelectFiltroResponsavel take no IdTipoCargo, so a role type
        /// cannot be passed to them through this contract.
        /// </summary>
        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroLocais(int IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroAmbiente(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroFormularioFacilities(int IdEmpresa, int IdUsuario, int IdTipoCargo);

        [OperationContract]
        Retorno<List<FiltroUnicoDTO>> SelectFiltroResponsavel(int IdEmpresa, int IdUsuario);

        #endregion
    }
}

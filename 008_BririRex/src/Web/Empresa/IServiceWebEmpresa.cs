/*
 * Declares a WCF contract for company administration whose operations return Retorno wrappers.
 * With no WebGet or WebInvoke attributes they have no URI templates, so every parameter travels in
 * the message body as the binding serializes it.
 */
using QualeMex.Cargos;
using QualeMex.Global;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace BririRex.Web.Empresa
{
    [ServiceContract]
    public interface IServiceWebEmpresa
    {

        #region métodos post

        /// <summary>
        /// One call carries the company with its designer, cargo, canal, diretoria, regional,
        /// filial, usuario and an int array of funcionalidade ids, so each of these types must be
        /// serializable by the contract.
        /// </summary>
        [OperationContract]
        Retorno InsertEmpresa(EmpresaDTO empresa, DesignerEmpresaDTO designerEmpresa, CargoDTO cargo, CanalCadastroDTO canal, DiretoriaCadastroDTO diretoria,
            RegionalCadastroDTO regional, FilialCadastroDTO filial, UsuarioCadastroDTO usuario, int[] listaFuncionalidade);

        [OperationContract]
        Retorno UpdateEmpresa(EmpresaDTO empresa, DesignerEmpresaDTO designerEmpresa);

        [OperationContract]
        Retorno InsertEmpresaBiblioteca(EmpresaBibliotecaDTO empresaBiblioteca);

        #endregion

        #region métodos get

        [OperationContract]
        Retorno<List<EmpresaDTO>> SelectEmpresa(int IdCompanhia, int IdUsuario, string CampoBusca);

        [OperationContract]
        Retorno<EmpresaDTO> SelectEmpresaPorId(int Id, int IdUsuario);

        [OperationContract]
        Retorno AtivarDesativar(int Id);

        [OperationContract]
        Retorno<DesignerEmpresaDTO> SelectDesignerEmpresaPorIdEmpresa(int IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno DesativarDesignerEmpresa(int Id);

        [OperationContract]
        Retorno<List<EmpresaBibliotecaDTO>> SelectEmpresaBiblioteca(int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarEmpresaBiblioteca(int Id);
        #endregion
    }
}

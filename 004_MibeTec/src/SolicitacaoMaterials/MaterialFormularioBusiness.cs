/*
 * Maintains the MaterialFormulario rows that link a material to a form: flipping one row's active
 * state, deactivating by material id, and inserting a new active link.
 * InsertUpdateMaterialFormulario runs the deactivation and then the save on the same
 * caller-supplied Context, so committing and disposing that context stay with the caller. Every
 * public method catches exceptions and reports them through Retorno.Sucesso and Mensagem rather
 * than throwing.
 */
using MibeTec.Base;
using QualeMex.SolicitacaoMaterials;
using ZenraVel.Retornos;
using BelreVik.SolicitacaoMaterials;
using MibeTec.Erros;
using System;
using WellaNix.EPIs;
using System.Globalization;
using ZenraVel.Funcoes;
using SydeRo;       

namespace MibeTec.SolicitacaoMaterials
{
    public class MaterialFormularioBusiness : BaseBusiness<MaterialFormularioDTO>
    {
        private readonly MaterialFormularioRepositorio _materialFormularioRepositorio;

        public MaterialFormularioBusiness()
        {
            _materialFormularioRepositorio = new MaterialFormularioRepositorio();
        }

        /// <summary>
        /// Takes only the row id and no Context. On success only Mensagem is set, so Sucesso keeps
        /// whatever value Retorno starts with.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                _materialFormularioRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = "O status do Epi foi alterado com sucesso";
            }

            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do Epi!";
            }

            return retorno;
        }
        /// <summary>
        /// Errors are logged and swallowed here, so a caller learns of a failure only by reading
        /// the returned Sucesso.
        /// </summary>
        public Retorno DesativarPorIdMaterialAtivo(Context contexto, int IdMaterial)
        {
            Retorno retorno = new Retorno();

            try
            {
                _materialFormularioRepositorio.DesativarPorIdMaterialAtivo(contexto, IdMaterial);
                retorno.Mensagem = "O status do Epi foi alterado com sucesso";
            }

            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do Epi!";
            }

            return retorno;
        }

        public Retorno<int> InsertUpdateMaterialFormulario(Context contexto, MaterialFormularioDTO MaterialFormulario)
        {
            var retorno = new Retorno<int>();
            try
            {
                // The returned Retorno is not inspected, so a deactivation that failed and was
                // logged still lets the new link be saved.
                DesativarPorIdMaterialAtivo(contexto, MaterialFormulario.IdMaterial);
                var data = _materialFormularioRepositorio.Save(contexto,InsertEntidade(MaterialFormulario));
                retorno.Data = data.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = "Epi incluído com sucesso!";
            }
            catch (Exception erro)
            {
                // The exception is neither logged nor passed on; the caller sees only this fixed
                // message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o Epi!";
            }

            return retorno;
        }

        #region PrivateMethods 

        private MaterialFormulario InsertEntidade(MaterialFormularioDTO materialFormulario)
        {
            MaterialFormulario MaterialFormularioEntidade = new MaterialFormulario
               {
                IdMaterial = materialFormulario.IdMaterial,
                IdFormulario = materialFormulario.IdFormulario
              }; 
           
            MaterialFormularioEntidade.Ativo = true;
            // A DateTime passed to Convert.ToDateTime comes back unchanged, so the culture has no
            // effect and DataInclusao is the local current time.
            MaterialFormularioEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            
            return MaterialFormularioEntidade;
        }

        #endregion
    }
}

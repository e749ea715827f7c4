/*
 * Keeps the MaterialMidia rows that tie a material to a media item. Inserting goes through
 * InsertUpdateMaterialMidia, which first deactivates by material id and then saves a freshly built
 * active entity, with both steps on the Context the caller passes in. The toggle and the
 * deactivation log their errors through ErroBusiness. All three public methods answer with a
 * Retorno whose Sucesso is false on failure.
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
    public class MaterialMidiaBusiness : BaseBusiness<MaterialMidiaDTO>
    {
        private readonly MaterialMidiaRepositorio _materialMidiaRepositorio;

        public MaterialMidiaBusiness()
        {
            _materialMidiaRepositorio = new MaterialMidiaRepositorio();
        }

        /// <summary>
        /// Flips the active state of a single row by id, without taking a Context from the caller.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                _materialMidiaRepositorio.AtivarDesativar(Id);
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
        public Retorno DesativarPorIdMaterialAtivo(Context contexto, int IdMaterial)
        {
            Retorno retorno = new Retorno();

            try
            {
                _materialMidiaRepositorio.DesativarPorIdMaterialAtivo(contexto, IdMaterial);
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

        public Retorno<int> InsertUpdateMaterialMidia(Context contexto, MaterialMidiaDTO MaterialMidia)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Its result is discarded, and because this method catches its own exceptions, the
                // save below runs even if the deactivation failed.
                DesativarPorIdMaterialAtivo(contexto, MaterialMidia.IdMaterial);
                var data = _materialMidiaRepositorio.Save(contexto,InsertEntidade(MaterialMidia));
                retorno.Data = data.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = "Epi incluído com sucesso!";
            }
            catch (Exception erro)
            {
                // There is no ErroBusiness call here, so a failed save leaves no logged stack
                // trace.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o Epi!";
            }

            return retorno;
        }

        #region PrivateMethods 

        /// <summary>
        /// Only IdMaterial and IdMidia come from the DTO; the new row is always active and stamped
        /// with the current time.
        /// </summary>
        private MaterialMidia InsertEntidade(MaterialMidiaDTO materialMidia)
        {
            MaterialMidia MaterialMidiaEntidade = new MaterialMidia
               {
                IdMaterial = materialMidia.IdMaterial,
                IdMidia = materialMidia.IdMidia
              }; 
           
            MaterialMidiaEntidade.Ativo = true;
            // The pt-br provider does not alter a DateTime argument, so the stored value is
            // DateTime.Now as it is.
            MaterialMidiaEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            
            return MaterialMidiaEntidade;
        }

        #endregion
    }
}

/*
 * Records price values for a material as MaterialPreco rows holding minimum, maximum and ideal
 * amounts. InsertUpdateMaterialPreco deactivates by material id and then saves a new row, built by
 * InsertEntidade and marked active. AtivarDesativar and DesativarPorIdMaterialAtivo log failures
 * through ErroBusiness. All public methods turn exceptions into Sucesso false with a fixed
 * message.
 */
using MibeTec.Base;
using QualeMex.SolicitacaoMaterials;
using ZenraVel.Retornos;
using BelreVik.SolicitacaoMaterials;
using MibeTec.Erros;
using System;
using WellaNix.SolicitacaoMaterials;
using System.Globalization;
using ZenraVel.Funcoes;
using SydeRo;

namespace MibeTec.SolicitacaoMaterials
{
    public class MaterialPrecoBusiness : BaseBusiness<MaterialPrecoDTO>
    {
        private readonly MaterialPrecoRepositorio _materialPrecoRepositorio;

        public MaterialPrecoBusiness()
        {
            _materialPrecoRepositorio = new MaterialPrecoRepositorio();
        }

        /// <summary>
        /// Works by row id and needs no Context; how the state is flipped is left to the
        /// repository.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                _materialPrecoRepositorio.AtivarDesativar(Id);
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
        /// Any exception is logged with a null user and then swallowed, so read Sucesso on the
        /// result to detect a failure.
        /// </summary>
        public Retorno DesativarPorIdMaterialAtivo(Context contexto, int IdMaterial)
        {
            Retorno retorno = new Retorno();

            try
            {
                _materialPrecoRepositorio.DesativarPorIdMaterialAtivo(contexto, IdMaterial);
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

        public Retorno<int> InsertUpdateMaterialPreco(Context contexto,MaterialPrecoDTO MaterialPreco)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Nothing checks the Retorno from this call, so the save proceeds even when the
                // deactivation failed and was logged.
                DesativarPorIdMaterialAtivo(contexto, MaterialPreco.IdMaterial);
                // Save and the deactivation above both use the caller's context.
                var data = _materialPrecoRepositorio.Save(contexto,InsertEntidade(MaterialPreco));
                retorno.Data = data.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = "Epi incluído com sucesso!";
            }
            catch (Exception erro)
            {
                // The exception is dropped without logging; the caller sees only the fixed
                // message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o Epi!";
            }

            return retorno;
        }

        #region PrivateMethods 

        /// <summary>
        /// The three values are copied as given. No ordering check, such as ValorMinimo not
        /// exceeding ValorMaximo, is made here.
        /// </summary>
        private MaterialPreco InsertEntidade(MaterialPrecoDTO materialPreco)
        {
            MaterialPreco usuarioNovoEntidade = new MaterialPreco
               {
                IdMaterial = materialPreco.IdMaterial,
                ValorMinimo = materialPreco.ValorMinimo,
                ValorMaximo = materialPreco.ValorMaximo,
                ValorIdeal = materialPreco.ValorIdeal
              }; 
           
            usuarioNovoEntidade.Ativo = true;
            // Convert.ToDateTime returns a DateTime argument unchanged, so the culture does not
            // affect the stored local time.
            usuarioNovoEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            
            return usuarioNovoEntidade;
        }

        #endregion
    }
}

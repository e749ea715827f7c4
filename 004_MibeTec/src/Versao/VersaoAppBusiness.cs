/*
 * Reads a company's app version record through VersaoAppRepositorio and wraps it in a
 * Retorno<VersaoAppDTO>.
 */
using QualeMex.Versao;
using BelreVik.Versao;
using ZenraVel.Retornos;
using System;
using MibeTec.Base;

namespace MibeTec.Versao
{
    public class VersaoAppBusiness : BaseBusiness<VersaoAppDTO>
    {
        private readonly VersaoAppRepositorio _versaoAppRepositorio;

        public VersaoAppBusiness()
        {
            _versaoAppRepositorio = new VersaoAppRepositorio();
        }

        #region SELECT
        /// <summary>
        /// When no record exists, Sucesso is false with no message set and Data is null. An
        /// exception gives a fixed message and leaves Data unset.
        /// </summary>
        public Retorno<VersaoAppDTO> SelectVersaoAplicativo(int idEmpresa)
        {
            var retorno = new Retorno<VersaoAppDTO>();
            try
            {
                var entidade = _versaoAppRepositorio.SelectVersaoAplicativo(idEmpresa);

                if (entidade == null)
                {
                    retorno.Sucesso = false;
                }

                // Data is assigned even when it is null, so callers must check Sucesso before
                // reading it.
                retorno.Data = entidade;
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a versão do aplicativo!";
            }
            return retorno;
        }

        #endregion
    }
}

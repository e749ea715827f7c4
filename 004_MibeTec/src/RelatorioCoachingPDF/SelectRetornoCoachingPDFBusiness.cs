/*
 * Loads the data for the coaching PDF report of one evaluation through
 * SelectRetornoCoachingPDFRepositorio. The result comes wrapped in a Retorno.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Base;
using QualeMex.Global;
using QualeMex.RelatorioCoachingPDF;
using ZenraVel.Retornos;
using BelreVik.RelatorioCoachingPDF;
using System;
using System.Web;

namespace MibeTec.RelatorioCoachingPDF
{
    public class SelectRetornoCoachingPDFBusiness : BaseBusiness<BaseDTO>
    {
        private readonly SelectRetornoCoachingPDFRepositorio _selectRetornoCoachingPDFRepositorio;

        #region CONSTRUTOR

        public SelectRetornoCoachingPDFBusiness()
        {
            _selectRetornoCoachingPDFRepositorio = new SelectRetornoCoachingPDFRepositorio();
        }

        #endregion

       

        /// <summary>
        /// An exception is not logged here. Sucesso becomes false, Data stays at its default, and a
        /// fixed message is returned.
        /// </summary>
        public Retorno<RetornoSelsaraPromotorPDF> SelectRetornoCoachingPDF(int IdAvaliacao)
        {
            var retorno = new Retorno<RetornoSelsaraPromotorPDF>();
            try
            {
                retorno.Data = _selectRetornoCoachingPDFRepositorio.SelectRetornoCoachingPDF(IdAvaliacao);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de coaching!";
            }
            return retorno;
        }
      
    }
}

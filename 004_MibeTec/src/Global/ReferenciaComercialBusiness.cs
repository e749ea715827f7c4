/*
 * Saves one commercial reference through its repository and reports the new id in a Retorno. The
 * DTO is turned into an entity whose CNPJ has its punctuation removed, marked active and stamped
 * with the current time.
 */
using MibeTec.Base;
using System;
using System.Web;
using System.Web.UI;

namespace MibeTec.Global
{
    public class ReferenciaComercialBusiness : BaseBusiness<QualeMex.Global.ReferenciaComercialDTO>
    {
        private readonly BelreVik.Global.ReferenciaComercialRepositorio _referenciaComercialRepositorio;

        public ReferenciaComercialBusiness()
        {
            _referenciaComercialRepositorio = new BelreVik.Global.ReferenciaComercialRepositorio();
        }

        #region INSERT
        /// <summary>
        /// Data holds the saved entity's Id on success. A null result from Save and any exception
        /// both produce the same failure message, and the exception is not logged.
        /// </summary>
        public ZenraVel.Retornos.Retorno<Int32> InsertReferenciaComercial(SydeRo.Context context,QualeMex.Global.ReferenciaComercialDTO ReferenciaComercial)
        {
            ZenraVel.Retornos.Retorno<Int32> retorno = new ZenraVel.Retornos.Retorno<Int32>();
            try
            {
                var referencia = _referenciaComercialRepositorio.Save(context,InsertEntidade(ReferenciaComercial));

                if (referencia != null)
                    retorno.Data = referencia.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Referencia Comercial";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Referencia Comercial";
            }

            return retorno;
        }
        #endregion

        #region ENTIDADES
        private WellaNix.Global.ReferenciaComercial InsertEntidade(QualeMex.Global.ReferenciaComercialDTO ReferenciaComercial)
        {
            // A null CNPJ makes Replace throw, and InsertReferenciaComercial reports that as a
            // failed save. Stripping punctuation turns "11.222.333/0001-44" into "11222333000144".
            // Convert.ToDateTime with a DateTime argument returns it unchanged, so DataInclusao is
            // just the current local time.
            WellaNix.Global.ReferenciaComercial entidade = new WellaNix.Global.ReferenciaComercial()
            {
                Nome = ReferenciaComercial.Nome,
                CNPJ = ReferenciaComercial.CNPJ.Replace(".", "").Replace("/", "").Replace("-", ""),
                Telefone = ReferenciaComercial.Telefone,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };

            return entidade;
        }

        #endregion
        
    }
}

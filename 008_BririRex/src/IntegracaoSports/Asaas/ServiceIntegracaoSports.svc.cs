/*
 * Exposes the Asaas boleto operations as service calls that return Retorno objects directly rather
 * than JSON streams. Each method forwards to the one IntegracaoSportsAsaasBusiness created in the
 * constructor. On success it copies Data, on failure it copies Sucesso and Mensagem, and any
 * exception becomes Sucesso false with a fixed message that is not logged.
 */
using System;
using MibeTec.IntegracaoSportsBusiness.Asaas;
using ZenraVel.Retornos;

namespace BririRex.IntegracaoSports.Asaas
{
    public class ServiceIntegracaoSports : IServiceIntegracaoSports
    {
        /// <summary>
        /// Public and assigned once per service instance, so all three operations share the same
        /// business object.
        /// </summary>
        public IntegracaoSportsAsaasBusiness business;
        public ServiceIntegracaoSports()
        {
            business = new IntegracaoSportsAsaasBusiness();
        }

        #region Métodos

        public Retorno AtualizaBoletoAsaas()
        {
            Retorno r = new Retorno();
            try
            {
                // No argument is passed; the business call receives no filter from this layer.
                Retorno retornoBoletoAsaas = business.AtualizarStatusBoletoAsaas();
                if (retornoBoletoAsaas.Sucesso)
                {
                    r.Data = retornoBoletoAsaas.Data;
                }
                else
                {
                    r.Sucesso = retornoBoletoAsaas.Sucesso;
                    r.Mensagem = retornoBoletoAsaas.Mensagem;
                }
            }
            catch (Exception)
            {
                r.Sucesso = false;
                r.Mensagem = "Ocorreu um erro ao atualizar o status dos boletos";
            }

            return r;
        }

        public Retorno AjustarBoletoAsaasTmp()
        {
            Retorno r = new Retorno();
            try
            {
                // On success only Data is copied; r keeps its initial Sucesso and Mensagem.
                Retorno retornoBoletoAsaasTmp = business.AjustarBoletoAsaasTmp();
                if (retornoBoletoAsaasTmp.Sucesso)
                {
                    r.Data = retornoBoletoAsaasTmp.Data;
                }
                else
                {
                    r.Sucesso = retornoBoletoAsaasTmp.Sucesso;
                    r.Mensagem = retornoBoletoAsaasTmp.Mensagem;
                }
            }
            catch (Exception)
            {
                // This message is the same one AtualizaBoletoAsaas uses, so the text alone does
                // not tell which of the two calls failed.
                r.Sucesso = false;
                r.Mensagem = "Ocorreu um erro ao atualizar o status dos boletos";
            }

            return r;
        }

        /// <summary>
        /// Follows the same forwarding pattern, with its own message for a failed issue.
        /// </summary>
        public Retorno RenovacaoManualBoletoAsaas()
        {
            Retorno r = new Retorno();
            try
            {
                Retorno retornoRenovacaoBoletoAsaas = business.RenovacaoManualBoletoAsaas();
                if (retornoRenovacaoBoletoAsaas.Sucesso)
                {
                    r.Data = retornoRenovacaoBoletoAsaas.Data;
                }
                else
                {
                    r.Sucesso = retornoRenovacaoBoletoAsaas.Sucesso;
                    r.Mensagem = retornoRenovacaoBoletoAsaas.Mensagem;
                }
            }
            catch (Exception)
            {
                r.Sucesso = false;
                r.Mensagem = "Ocorreu um erro ao emitir os boletos";
            }

            return r;
        }

        #endregion
    }
}

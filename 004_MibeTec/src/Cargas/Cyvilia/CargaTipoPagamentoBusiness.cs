/*
 * Builds a payment-type entity from a dynamic input object and saves it through a repository,
 * reporting failure in a Retorno instead of throwing. Insert opens a new context for each call,
 * has InsertEntidade build the entity, and passes it to Save; a null result or any exception marks
 * the Retorno unsuccessful.
 */
using MibeTec.Base;
using QualeMex.Base;
using WellaNix.Cargas;
using WellaNix.Cargas.Cyvilia;
using ZenraVel.Retornos;
using BelreVik.Cargas.Cyvilia;
using System;
using System.Globalization;
using System.Web.Script.Serialization;

namespace MibeTec.Cargas.Cyvilia
{
    public class CargaTipoPagamentoBusiness : BaseBusiness<BaseDTO>
    {
        readonly CargaTipoPagamentoCyviliaRepositorio _cargaTipoPagamentoCyviliaRepositorio;
        public CargaTipoPagamentoBusiness()
        {
            _cargaTipoPagamentoCyviliaRepositorio = new CargaTipoPagamentoCyviliaRepositorio();
        }

        public Retorno Insert(dynamic TipoPagamento)
        {
            var retorno = new Retorno();

            try
            {
                using (var ctx = new SydeRo.Context())
                {
                    // The entity is built inside the try, so errors reading members of the dynamic
                    // input are caught below as well.
                    var retornoOperacao = _cargaTipoPagamentoCyviliaRepositorio.Save(ctx, InsertEntidade(TipoPagamento));

                    // A null result is treated as a failed save, and the serialized input is
                    // logged in the message.
                    if (retornoOperacao == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaCyviliaTipoPagamento - " + new JavaScriptSerializer().Serialize(TipoPagamento);
                    }
                }
            }
            catch (Exception Message)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaTipoPagamento - Message: " + Message.Message + " - " + new JavaScriptSerializer().Serialize(TipoPagamento);
            }

            return retorno;
        }

        private CargaTipoPagamentoCyvilia InsertEntidade(dynamic TipoPagamento)
        {
            // Codigo and Descricao go through ToString, while Varejo and Industria are assigned as
            // they come; each new record starts active, stamped with the current local time.
            var cargaTipoPagamento = new CargaTipoPagamentoCyvilia
            {
                Codigo = TipoPagamento.codigo.ToString(),
                Descricao = TipoPagamento.descricao.ToString(),
                Varejo = TipoPagamento.Varejo,
                Industria = TipoPagamento.Industria,
                
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };

            return cargaTipoPagamento;
        }
    }
}

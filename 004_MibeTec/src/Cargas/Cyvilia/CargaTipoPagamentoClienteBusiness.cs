/*
 * Loads customer payment-type pairs from dynamic input into CargaTipoPagamentoClienteCyvilia rows.
 * Insert always creates a row. Update first looks for a row with the same client and payment-type
 * codes and creates one only when none exists. Each call opens its own Context and reports its
 * outcome in a Retorno. Failures and caught exceptions set Sucesso to false, and the message
 * carries the serialized input so the rejected record can be traced.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Base;
using WellaNix.Cargas.Cyvilia;
using ZenraVel.Retornos;
using BelreVik.Cargas.Cyvilia;
using System;
using System.Linq;
using System.Web.Script.Serialization;

namespace MibeTec.Cargas.Cyvilia
{
    public class CargaTipoPagamentoClienteBusiness: BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// Created once per business instance and shared by Insert and Update, which each hand it
        /// their own short-lived context.
        /// </summary>
        private readonly CargaTipoPagamentoClienteCyviliaRepositorio _cargaTipoPagamentoClienteCyviliaRepositorio;
        public CargaTipoPagamentoClienteBusiness()
        {
            _cargaTipoPagamentoClienteCyviliaRepositorio = new CargaTipoPagamentoClienteCyviliaRepositorio();
        }

        public Retorno Insert(dynamic TipoPagamentoCliente)
        {
            Retorno _retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    var _TipoPagamentoClienteRetorno = _cargaTipoPagamentoClienteCyviliaRepositorio.Save(context, InsertEntidade(TipoPagamentoCliente));

                    // A null result from Save counts as a failed insert. When Save returns a
                    // value, Sucesso is never set here, so the Retorno keeps its default.
                    if(_TipoPagamentoClienteRetorno == null)
                    {
                        _retorno.Sucesso = false;
                        _retorno.Mensagem = "CargaCyviliaTipoPagamentoCliente - " + new JavaScriptSerializer().Serialize(TipoPagamentoCliente);
                    }
                }
            }
            catch (Exception ex)
            {
                _retorno.Sucesso = false;
                // Exceptions from the database or from reading the dynamic members end up here, so
                // callers get a failed Retorno rather than a thrown error.
                _retorno.Mensagem = "CargaCyviliaTipoPagamentoCliente - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(TipoPagamentoCliente);
            }
            return _retorno;
        }

        public Retorno Update(dynamic TipoPagamentoCliente)
        {
            Retorno _retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    // Both codes are turned into strings before the query so they compare against
                    // the string columns. A numeric CodigoCliente of 123 becomes "123".
                    string codigoCliente = TipoPagamentoCliente.CodigoCliente.ToString();
                    string codigoTipoPagamento = TipoPagamentoCliente.CodigoTipoPagamento.ToString();

                    CargaTipoPagamentoClienteCyvilia pagamentoClienteEntidade = context.CargaTipoPagamentoClienteCyvilia.FirstOrDefault(f => f.CodigoCliente == codigoCliente && f.CodigoTipoPagamento == codigoTipoPagamento);

                    // No row has this client and payment-type pair, so this branch does the same
                    // work as Insert.
                    if (pagamentoClienteEntidade == null)
                    {
                        var _TipoPagamentoClienteRetorno = _cargaTipoPagamentoClienteCyviliaRepositorio.Save(context, InsertEntidade(TipoPagamentoCliente));

                        if (_TipoPagamentoClienteRetorno == null)
                        {
                            _retorno.Sucesso = false;
                            _retorno.Mensagem = "CargaCyviliaTipoPagamentoCliente - " + new JavaScriptSerializer().Serialize(TipoPagamentoCliente);
                        }
                    }
                    else
                    {
                        pagamentoClienteEntidade.CodigoCliente = codigoCliente;
                        pagamentoClienteEntidade.CodigoTipoPagamento = codigoTipoPagamento;

                        context.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "CargaCyviliaTipoPagamentoCliente - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(TipoPagamentoCliente);
            }
            return _retorno;
        }

        /// <summary>
        /// Builds a new active row stamped with the current time. If the input lacks CodigoCliente
        /// or CodigoTipoPagamento, the dynamic member access throws, and the calling method's catch
        /// handles it.
        /// </summary>
        private CargaTipoPagamentoClienteCyvilia InsertEntidade(dynamic TipoPagamentoCliente)
        {
            return new CargaTipoPagamentoClienteCyvilia
            {
                CodigoCliente = TipoPagamentoCliente.CodigoCliente.ToString(),
                CodigoTipoPagamento = TipoPagamentoCliente.CodigoTipoPagamento.ToString(),
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }
    }
}

/*
 * Maps a client DTO into a load entity and saves it through the repository, reporting the outcome
 * as a Retorno. InsertClienteBrasabexSapiens is the public entry point and uses InsertEntidade to
 * build the entity. The repository is created once with the business object, while a new Context
 * is opened for each insert.
 */
using QualeMex.Integracao.Brasabex.Cargas;
using BelreVik.Integracao.Brasabex;
using MibeTec.Base;
using ZenraVel.Retornos;
using SydeRo;
using System;
using System.Web.Script.Serialization;
using WellaNix.Integracao.Brasabex;

namespace MibeTec.Integracao.Brasabex
{
    public class ClienteBrasabexSapiensBusiness : BaseBusiness<ClienteBrasabexSapiensDTO>
    {
        private readonly ClienteBrasabexSapiensRepositorio _clienteBrasabexSapiensRepositorio;

        public ClienteBrasabexSapiensBusiness()
        {
            _clienteBrasabexSapiensRepositorio = new ClienteBrasabexSapiensRepositorio();
        }

        public Retorno InsertClienteBrasabexSapiens(ClienteBrasabexSapiensDTO Cliente)
        {
            var retorno = new Retorno();
            try
            {
                using (Context ctx = new Context())
                {
                    // The Context lives only for this single Save, and the using block disposes it
                    // whether Save returns or throws.
                    var result = _clienteBrasabexSapiensRepositorio.Save(ctx, InsertEntidade(Cliente));
                    // A null from Save is treated as a failed insert. The whole DTO is serialized
                    // to JSON into the message so that the rejected record can be read from the
                    // Retorno.
                    if (result == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "InsertClienteBrasabexSapiens - Cliente não incluido - " + new JavaScriptSerializer().Serialize(Cliente);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from mapping, the repository or the context becomes a failed
                // Retorno instead of propagating. Sucesso is never set to true here, so a
                // successful call returns the Retorno exactly as constructed.
                retorno.Sucesso = false;
                retorno.Mensagem = "InsertClienteBrasabexSapiens - Message: " + ex.Message + " - " + new JavaScriptSerializer().Serialize(Cliente);
            }

            return retorno;
        }

        /// <summary>
        /// Copies thirteen same-named fields as they are, with no checks or defaults, so empty or
        /// null DTO values reach the entity unchanged.
        /// </summary>
        private CargaClienteBrasabexSapiens InsertEntidade(ClienteBrasabexSapiensDTO Cliente)
        {
            return new CargaClienteBrasabexSapiens()
            {
                codCli = Cliente.codCli,
                nomCli = Cliente.nomCli,
                apeCli = Cliente.apeCli,
                insEst = Cliente.insEst,
                insMun = Cliente.insMun,
                cgcCpf = Cliente.cgcCpf,
                endCli = Cliente.endCli,
                cplEnd = Cliente.cplEnd,
                cepCli = Cliente.cepCli,
                baiCli = Cliente.baiCli,
                cidCli = Cliente.cidCli,
                sigUfs = Cliente.sigUfs,
                datCad = Cliente.datCad,
            };
        }
    }
}

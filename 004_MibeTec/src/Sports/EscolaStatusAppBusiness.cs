/*
 * Toggles whether a client's app is enabled, keeping one ClienteStatusApp row per client, found by
 * IdCliente. The Context is opened here, wraps the try, and is passed to the repository's Save, so
 * the lookup, the update and the insert all share it. Messages are fixed Portuguese text, and an
 * exception's message is returned as it is.
 */
using MibeTec.Base;
using QualeMex.Base;
using QualeMex.Clientes;
using SydeRo;
using WellaNix.Clientes;
using ZenraVel.Retornos;
using BelreVik.Sports;
using System;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class EscolaStatusAppBusiness : BaseBusiness<BaseDTO>
    {
        private readonly EscolaStatusAppRepositorio _escolaCargaHorariaRepositorio;

        public EscolaStatusAppBusiness()
        {
            _escolaCargaHorariaRepositorio = new EscolaStatusAppRepositorio();
        }

        #region INSERT UPDATE

        public Retorno<int> InsertUpdateEscolaStatusApp(int IdCliente)
        {
            Retorno<int> retorno = new Retorno<int>();
            using (Context context = new Context())
            {
                try
                {
                    // Calls for the same client alternate the flag. With no row, the first call
                    // inserts it inactive; the second sets it active; the third sets it inactive
                    // again, and so on.
                    ClienteStatusApp clienteStatusApp = context.ClienteStatusApp.FirstOrDefault(f => f.IdCliente == IdCliente);
                    if (clienteStatusApp != null)
                    {
                        // Flips whatever is stored, so the caller cannot ask for a specific state.
                        clienteStatusApp.Ativo = (clienteStatusApp.Ativo) ? false : true;
                        clienteStatusApp.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Status do aplicativo da escola alterada com sucesso!";
                    }
                    else
                    {
                        ClienteStatusAppDTO clienteStatusAppDTO = new ClienteStatusAppDTO();
                        clienteStatusAppDTO.IdCliente = IdCliente;
                        // The first call for a client stores false, not true, so creating the row
                        // counts as the first toggle.
                        clienteStatusAppDTO.Ativo = false;

                        ClienteStatusApp cstatusApp = this._escolaCargaHorariaRepositorio.Save(context, InsertEntidade(clienteStatusAppDTO));
                        // On a successful insert, Sucesso is not set here and Data holds the new
                        // key; a null from Save is reported as a failure.
                        if (cstatusApp != null)
                        {
                            retorno.Data = cstatusApp.Id;
                            retorno.Mensagem = "Status do aplicativo da escola incluída com sucesso!";
                        }
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Ocorreu um erro ao salvar status do aplicativo da escola";
                        }
                    }
                }
                catch (Exception ex)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ex.Message;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="clienteStastus"></param>
        /// <returns></returns>
        private ClienteStatusApp InsertEntidade(ClienteStatusAppDTO clienteStastus)
        {
            ClienteStatusApp clienteSts = new ClienteStatusApp()
            {
                IdCliente = clienteStastus.IdCliente,
            };
            // Copies the flag from the DTO instead of forcing true as the other InsertEntidade
            // methods do, which is what lets the first toggle store false.
            clienteSts.Ativo = clienteStastus.Ativo;
            clienteSts.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return clienteSts;
        }

        #endregion INSERT UPDATE
    }
}

/*
 * Loads payment types, clients and users from two Cyvilia endpoints into staging tables, using the
 * same API key for both. Each method fetches both responses, reads the "search" array from each,
 * and empties its staging table only when at least one array has rows. It then inserts the first
 * endpoint's rows with Varejo set and the second's with Industria set. The users load then calls a
 * further Carga step, whose Retorno becomes the method's result.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MibeTec.Base;
using MibeTec.Cargas.Cyvilia;
using ZenraVel.Retornos;
using BelreVik.Integracao.Brasabex;
using System;
using System.Linq;
using System.Net.Http;
using System.Drawing;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocToPDFConverter;
using Syncfusion.Pdf.Graphics;
using AutoMapper;
using System.Data.SqlClient;
using QualeMex.Base;
using WellaNix.Base;
using System.Net.Mail;
using ZenraVel;
using Image = System.Drawing.Image;
using SydeRo;

namespace MibeTec.Integracao.Brasabex
{
    public partial class IntegracaoBusiness : BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// CyviliaTipoPagamento
        /// </summary>
        public Retorno CargaCyviliaTipoPagamento(string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2, string Cyvilia_api_key)
        {
            // Only the catch block changes this object, so any other outcome returns it exactly as
            // constructed.
            Retorno retorno = new Retorno();
            try
            {
                // Both requests are made one after the other and block on Result; a failed request
                // surfaces here as an AggregateException, which the catch below turns into a
                // message.
                var x = JObject.Parse(_integracaoRepositorio.CargaCyviliaTipoPagamento(URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result);
                var x1 = JObject.Parse(_integracaoRepositorio.CargaCyviliaTipoPagamento(URLBaseIntegracaoCyvilia2, Cyvilia_api_key).Result);
                // A response without a "search" key makes x["search"] null, so ToString throws and
                // the method ends in the catch before anything is truncated.
                var CyviliaTipoPagamento = JsonConvert.DeserializeObject<List<dynamic>>(x["search"].ToString());
                var CyviliaTipoPagamento2 = JsonConvert.DeserializeObject<List<dynamic>>(x1["search"].ToString());

                // The truncate runs only when at least one list has rows, so two empty responses
                // leave the existing table untouched. For example, with 0 rows from the first
                // endpoint and 3 from the second, the table is emptied and then refilled with only
                // those 3 rows, all flagged as Industria.
                if (CyviliaTipoPagamento.Any() || CyviliaTipoPagamento2.Any())
                    using (var ctx = new SydeRo.Context())
                        ctx.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaTipoPagamentoCyvilia]");
                if (CyviliaTipoPagamento.Any())
                {
                    foreach (var item in CyviliaTipoPagamento)
                    {
                        // Each dynamic item is a Json.NET object, so these assignments add or
                        // overwrite Varejo and Industria on the record before it is passed to
                        // Insert.
                        item.Varejo = true;
                        item.Industria = false;
                        new CargaTipoPagamentoBusiness().Insert(item);
                    }
                }
                // This check is separate from the one above, so rows from the second endpoint are
                // still inserted when the first returns none.
                if (CyviliaTipoPagamento2.Any())
                {
                    foreach (var item in CyviliaTipoPagamento2)
                    {
                        item.Varejo = false;
                        item.Industria = true;
                        new CargaTipoPagamentoBusiness().Insert(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Both Sucesso and Mensagem are set only here; the message carries the method name
                // so the failing load can be identified.
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaTipoPagamento - Message: " + ex.Message;
            }
            return retorno;
        }

        /// <summary>
        /// CyviliaCliente
        /// </summary>
        public Retorno CargaCyviliaCliente(string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2, string Cyvilia_api_key)
        {
            Retorno retorno = new Retorno();
            try
            {
                var x = JObject.Parse(_integracaoRepositorio.CargaCyviliaCliente(URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result);
                var x1 = JObject.Parse(_integracaoRepositorio.CargaCyviliaCliente(URLBaseIntegracaoCyvilia2, Cyvilia_api_key).Result);
                var CyviliaCliente = JsonConvert.DeserializeObject<List<dynamic>>(x["search"].ToString());
                var CyviliaCliente2 = JsonConvert.DeserializeObject<List<dynamic>>(x1["search"].ToString());

                // The client table follows the same rule: it is cleared only when either endpoint
                // returns clients, and is otherwise left as it was.
                if (CyviliaCliente.Any() || CyviliaCliente2.Any())
                    using (var ctx = new SydeRo.Context())
                        ctx.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaClienteCyvilia]");
                if (CyviliaCliente.Any())
                {
                    foreach (var item in CyviliaCliente)
                    {
                        // First-endpoint clients are marked Varejo and second-endpoint clients
                        // Industria, so the rows from the two sources stay apart in one table.
                        item.Varejo = true;
                        item.Industria = false;
                        new CargaClienteBusiness().Insert(item);
                    }
                }
                if (CyviliaCliente2.Any())
                {
                    foreach (var item in CyviliaCliente2)
                    {
                        item.Varejo = false;
                        item.Industria = true;
                        new CargaClienteBusiness().Insert(item);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaCliente - Message: " + ex.Message;
            }
            return retorno;
        }

        /// <summary>
        /// CyviliaUsuarios
        /// </summary>
        public Retorno CargaCyviliaUsuarios(string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2, string Cyvilia_api_key)
        {
            Retorno retorno = new Retorno();
            try
            {
                var x = JObject.Parse(_integracaoRepositorio.CargaCyviliaUsuarios(URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result);
                var x1 = JObject.Parse(_integracaoRepositorio.CargaCyviliaUsuarios(URLBaseIntegracaoCyvilia2, Cyvilia_api_key).Result);
                var CyviliaUsuarios = JsonConvert.DeserializeObject<List<dynamic>>(x["search"].ToString());
                var CyviliaUsuarios2 = JsonConvert.DeserializeObject<List<dynamic>>(x1["search"].ToString());

                // The user staging table is emptied only when some rows arrived, so an empty fetch
                // leaves the previous users for the Carga step below.
                if (CyviliaUsuarios.Any() || CyviliaUsuarios2.Any())
                    using (var ctx = new SydeRo.Context())
                        ctx.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaUsuariosCyvilia]");
                if (CyviliaUsuarios.Any())
                {
                    foreach (var item in CyviliaUsuarios)
                    {
                        item.Varejo = true;
                        item.Industria = false;
                        new CargaUsuariosBusiness().Insert(item);
                    }
                }
                if (CyviliaUsuarios2.Any())
                {
                    foreach (var item in CyviliaUsuarios2)
                    {
                        item.Varejo = false;
                        item.Industria = true;
                        new CargaUsuariosBusiness().Insert(item);
                    }
                }
                // Carga runs only after both user lists are inserted, and its Retorno replaces the
                // local one, so on success the caller sees Carga's outcome.
                retorno = new CargaUsuariosBusiness().Carga();
            }
            catch (Exception ex)
            {
                // An exception thrown by Carga also lands here and overwrites the returned
                // object's Sucesso and Mensagem.
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaUsuarios - Message: " + ex.Message;
            }
            return retorno;
        }
    }
}

/*
 * Serves the seven JSON GET report endpoints declared by IServiceIS, each taking a date range
 * bound from the query string. Six of them call SelectRelatorioAnaliticoISPorFormulario with a
 * fixed set of form ids and the image path read in the constructor, then flatten the first result
 * table with Funcoes.TrataCamposFormulario. The seventh calls SelectRelatorioAgendaAdvisor and
 * maps rows with Funcoes.TrataCamposAgenda. In every method a business failure is copied into a
 * Retorno envelope, any exception becomes a fixed per-report message, and the envelope is
 * serialized through RetornoJsonApp.RetornoJson. The only state shared between calls is the image
 * path field.
 */
using MidaRel.Util;
using MibeTec.Relatorios;
using ZenraVel.Retornos;
using BririRex;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;

namespace MidaRel.API
{
    /// <summary>
    /// Every report below queries with the same fixed IdEmpresa and IdUsuario. The reports
    /// differ only in the IdFormulario list and the error text.
    /// </summary>
    public class ServiceIS : IServiceIS
    {
        /// <summary>
        /// Base path for evaluation images, passed as CaminhoImagem to every form report; the
        /// agenda query takes no such argument. It is set once in the constructor and only read
        /// afterwards, so a changed setting is seen only by a new ServiceIS instance.
        /// </summary>
        private string caminhoImagemAvaliacao;

        public ServiceIS()
        {
            // ConfigurationManager.AppSettings returns null when the key is absent, so a missing
            // UrlSelectImagemAvaliacao entry does not fail here; the null is handed on unchanged
            // to each form query.
            caminhoImagemAvaliacao = ConfigurationManager.AppSettings["UrlSelectImagemAvaliacao"];
        }

        /// <summary>
        /// WSISSelectRelatorioRA
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        public Stream SelectRelatorioRA(DateTime DataInicio, DateTime DataTermino)
        {
            // Envelope that is serialized on every outcome. Data is set only when the query
            // succeeds; on the success path Sucesso and Mensagem are never touched here, so the
            // response carries whatever a new Retorno holds for them.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            // The try covers the query, the Tables[0] lookup and the row mapping, so a missing
            // column, a DBNull in a non-nullable field or a DataSet with no tables all end in the
            // catch below rather than escaping to the host.
            try
            {
                
                // The IdFormulario array picks which forms go into this report, here three of them.
                // Null IdUsuarios, IdCargo and IdCliente leave those filters unset.
                Retorno<DataSet> dsRelatorio = new RelatorioBusiness().SelectRelatorioAnaliticoISPorFormulario(IdEmpresa: 62,
                                                                                                               IdUsuario: 19933,
                                                                                                               IdUsuarios: null,
                                                                                                               IdCargo: null,
                                                                                                               IdCliente: null,
                                                                                                               DataInicio: DataInicio,
                                                                                                               DataTermino: DataTermino,
                                                                                                               IdFormulario: new int[] { 802, 877, 881},
                                                                                                               CaminhoImagem: caminhoImagemAvaliacao);

                // Success is decided only by the flag on the business result; the DataSet is not
                // checked for null or for having tables before Tables[0] is read. An empty first
                // table maps to an empty list, not to a failure.
                if (dsRelatorio.Sucesso)
                {
                    // Only the first table of the DataSet is used. Its rows become
                    // RetornoRelatorioDTO objects, and ConverterDTO.ToDtoApp turns that list into
                    // the IDictionary<string, object> held in the envelope's Data.
                    retorno.Data = ConverterDTO.ToDtoApp(Funcoes.TrataCamposFormulario(dsRelatorio.Data.Tables[0]));
                }
                else
                {
                    // On a reported failure the business layer's flag and message pass through as
                    // they are, and Data stays unset.
                    retorno.Sucesso = dsRelatorio.Sucesso;
                    retorno.Mensagem = dsRelatorio.Mensagem;
                }

            }
            catch (Exception)
            {
                // The exception itself is discarded and nothing is logged here, so the caller sees
                // only this fixed text and Sucesso false.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar relatório RA";
            }

            // This call sits outside the try, so an exception thrown while serializing is not
            // caught by this method.
            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// WSISSelectRelatorioCheckList
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        public Stream SelectRelatorioCheckList(DateTime DataInicio, DateTime DataTermino)
        {
            // Any change to the shared query, mapping or error handling has to be made in each of
            // the six form-report methods, because each repeats that flow inline.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {

                // A one-element IdFormulario array restricts the report to a single form.
                // DataInicio and DataTermino are passed on exactly as bound from the query string,
                // with no check that the start comes before the end.
                Retorno<DataSet> dsRelatorio = new RelatorioBusiness().SelectRelatorioAnaliticoISPorFormulario(IdEmpresa: 62,
                                                                                                               IdUsuario: 19933,
                                                                                                               IdUsuarios: null,
                                                                                                               IdCargo: null,
                                                                                                               IdCliente: null,
                                                                                                               DataInicio: DataInicio,
                                                                                                               DataTermino: DataTermino,
                                                                                                               IdFormulario: new int[] { 647 },
                                                                                                               CaminhoImagem: caminhoImagemAvaliacao);


                if (dsRelatorio.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(Funcoes.TrataCamposFormulario(dsRelatorio.Data.Tables[0]));
                }
                else
                {
                    retorno.Sucesso = dsRelatorio.Sucesso;
                    retorno.Mensagem = dsRelatorio.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar relatório de CheckList";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// WSISSelectRelatorioAOR
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        public Stream SelectRelatorioAOR(DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {

                Retorno<DataSet> dsRelatorio = new RelatorioBusiness().SelectRelatorioAnaliticoISPorFormulario(IdEmpresa: 62,
                                                                                                               IdUsuario: 19933,
                                                                                                               IdUsuarios: null,
                                                                                                               IdCargo: null,
                                                                                                               IdCliente: null,
                                                                                                               DataInicio: DataInicio,
                                                                                                               DataTermino: DataTermino,
                                                                                                               IdFormulario: new int[] { 882 },
                                                                                                               CaminhoImagem: caminhoImagemAvaliacao);

                if (dsRelatorio.Sucesso)
                {
                    // The form reports share one row shape, so each goes through
                    // TrataCamposFormulario and needs the same column set from the query whichever
                    // forms are selected.
                    retorno.Data = ConverterDTO.ToDtoApp(Funcoes.TrataCamposFormulario(dsRelatorio.Data.Tables[0]));
                }
                else
                {
                    retorno.Sucesso = dsRelatorio.Sucesso;
                    retorno.Mensagem = dsRelatorio.Mensagem;
                }

                

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar relatório AOR";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// WSISSelectRelatorioCOR
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        public Stream SelectRelatorioCOR(DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {

                // With two form ids, rows for both forms come back together in the first table and
                // reach the caller as one list.
                Retorno<DataSet> dsRelatorio = new RelatorioBusiness().SelectRelatorioAnaliticoISPorFormulario(IdEmpresa: 62,
                                                                                                               IdUsuario: 19933,
                                                                                                               IdUsuarios: null,
                                                                                                               IdCargo: null,
                                                                                                               IdCliente: null,
                                                                                                               DataInicio: DataInicio,
                                                                                                               DataTermino: DataTermino,
                                                                                                               IdFormulario: new int[] { 778,878 },
                                                                                                               CaminhoImagem: caminhoImagemAvaliacao);

                if (dsRelatorio.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(Funcoes.TrataCamposFormulario(dsRelatorio.Data.Tables[0]));
                }
                else
                {
                    retorno.Sucesso = dsRelatorio.Sucesso;
                    retorno.Mensagem = dsRelatorio.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar relatório COR";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// WSISSelectRelatorioRDP
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        public Stream SelectRelatorioRDP(DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {

                Retorno<DataSet> dsRelatorio = new RelatorioBusiness().SelectRelatorioAnaliticoISPorFormulario(IdEmpresa: 62,
                                                                                                               IdUsuario: 19933,
                                                                                                               IdUsuarios: null,
                                                                                                               IdCargo: null,
                                                                                                               IdCliente: null,
                                                                                                               DataInicio: DataInicio,
                                                                                                               DataTermino: DataTermino,
                                                                                                               IdFormulario: new int[] { 836 },
                                                                                                               CaminhoImagem: caminhoImagemAvaliacao);


                if (dsRelatorio.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(Funcoes.TrataCamposFormulario(dsRelatorio.Data.Tables[0]));
                }
                else
                {
                    retorno.Sucesso = dsRelatorio.Sucesso;
                    // Mensagem is copied even when null or empty, so a failed result without text
                    // reaches the client with Sucesso false and no explanation.
                    retorno.Mensagem = dsRelatorio.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar relatório RDP";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// WSISSelectRelatorioContatos
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        public Stream SelectRelatorioContatos(DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {

                Retorno<DataSet> dsRelatorio = new RelatorioBusiness().SelectRelatorioAnaliticoISPorFormulario(IdEmpresa: 62,
                                                                                                               IdUsuario: 19933,
                                                                                                               IdUsuarios: null,
                                                                                                               IdCargo: null,
                                                                                                               IdCliente: null,
                                                                                                               DataInicio: DataInicio,
                                                                                                               DataTermino: DataTermino,
                                                                                                               IdFormulario: new int[] { 804 },
                                                                                                               CaminhoImagem: caminhoImagemAvaliacao);

                if (dsRelatorio.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(Funcoes.TrataCamposFormulario(dsRelatorio.Data.Tables[0]));
                }
                else
                {
                    retorno.Sucesso = dsRelatorio.Sucesso;
                    retorno.Mensagem = dsRelatorio.Mensagem;
                }

              
            }
            catch (Exception)
            {
                // Any exception raised by the business layer, the DataSet access or the mapping
                // surfaces only as this message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar relatório de contatos";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }

        /// <summary>
        /// WSISSelectAgendaAdvisor
        /// </summary>
        /// <param name="DataInicio">Data de Inicio</param>
        /// <param name="DataTermino">Data de Termino</param>
        /// <returns></returns>
        public Stream SelectAgendaAdvisor(DateTime DataInicio, DateTime DataTermino)
        {
            // Differs from the form reports in the business call, its hierarchy parameters and the
            // row mapping, and it passes no image path.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {

                // All hierarchy filters are left null, so the only scoping is the fixed IdEmpresa and
                // IdUsuario.
                Retorno<DataSet> dsRelatorio = new RelatorioBusiness().SelectRelatorioAgendaAdvisor(IdEmpresa: 62, 
                                                                                                    IdUsuario: 19933, 
                                                                                                    IdDiretoria: null, 
                                                                                                    IdRegional: null,
                                                                                                    IdFilial: null, 
                                                                                                    IdDiretor: null, 
                                                                                                    IdGerenteRegional: null, 
                                                                                                    IdGerenteFilial: null, 
                                                                                                    IdSupervisor: null, 
                                                                                                    IdPromotor: null, 
                                                                                                    DataInicio: DataInicio, 
                                                                                                    DataTermino: DataTermino);

                if (dsRelatorio.Sucesso)
                {
                    // Agenda rows have their own shape, so they go through TrataCamposAgenda.
                    // Unlike the form mapping, empty CheckIn and CheckOut values are allowed there
                    // and become null fields.
                    retorno.Data = ConverterDTO.ToDtoApp(Funcoes.TrataCamposAgenda(dsRelatorio.Data.Tables[0]));
                }
                else
                {
                    retorno.Sucesso = dsRelatorio.Sucesso;
                    retorno.Mensagem = dsRelatorio.Mensagem;
                }
            }
            catch (Exception)
            {
                // A DBNull in the agenda date or a missing column also ends here, with this fixed
                // text.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar relatório de agenda";
            }

            return RetornoJsonApp.RetornoJson(retorno);
        }
    }//Fim do serviço
}

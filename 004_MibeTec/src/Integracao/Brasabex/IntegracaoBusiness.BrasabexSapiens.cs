/*
 * Loads reference data from a remote SOAP service into local staging tables, with one public
 * method each for clients, representatives, payment terms, price tables, families and product
 * origins. Each method posts a fixed envelope through
 * _integracaoRepositorio.SelectCargaBrasabexSapiens, parses the reply with LINQ to XML, clears its
 * staging tables with TRUNCATE, and inserts every parsed row through a business object created for
 * that row. The methods share only the repository and the database, and each can be called on its
 * own in any order. Any exception is caught and reported in the returned Retorno instead of being
 * thrown. Only the client load parses before it truncates; the others truncate first.
 */
using Newtonsoft.Json;
using QualeMex.Integracao.Brasabex.Cargas;
using ZenraVel.Retornos;
using BelreVik.Integracao.Brasabex;
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace MibeTec.Integracao.Brasabex
{
    public partial class IntegracaoBusiness : Base.BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// Reloads clients, and the representative-to-client links found in "historico" elements,
        /// into the client staging tables. Runs request, parse, truncate and insert in that order.
        /// </summary>
        public Retorno SelectClienteBrasabexSapiens(string URLBase)
        {
            // Only the catch block changes this object, so a run that completes returns it exactly
            // as constructed.
            Retorno retorno = new Retorno();

            // The request, the parse, the truncates and every insert sit in one try. A failure at
            // any step, including a missing XML element, ends the method and becomes a message
            // instead of an exception.
            try
            {


                // Parametros para requisição

                string Json = "<soapenv:Envelope xmlns:soapenv='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ser='http://services.senior.com.br'>\r\n                                       <soapenv:Header/>\r\n                                       <soapenv:Body>\r\n                                          <ser:ConsultarGeral_2>\r\n                                             <user>nonio</user>\r\n                                             <password>PASSWORD_PLACEHOLDER</password>\r\n                                             <encryption>0</encryption>\r\n                                             <parameters>\r\n                                                <codEmp>9</codEmp>\r\n                                                <sitCli>A</sitCli>\r\n                                                <codFil>1</codFil>\r\n                                                <identificadorSistema>NONIO</identificadorSistema>\r\n                                             </parameters>\r\n                                          </ser:ConsultarGeral_2>\r\n                                       </soapenv:Body>\r\n                                    </soapenv:Envelope>";

                // The reply text must be well-formed XML, or XElement.Parse throws and the catch
                // reports it before any table is touched. Element names in the queries below carry
                // no namespace, so they match only reply elements that are in no namespace.
                XElement TratarRetornoEmXML = XElement.Parse(_integracaoRepositorio.SelectCargaBrasabexSapiens(URLBase, "sapiens_Synccom_senior_g5_co_cad_clientes?wsdl", Json).Result);

                // Each cliente element must contain every child listed here. FirstOrDefault
                // returns null for a missing one, and reading Value on it throws, which fails the
                // whole load. Descendants searches at any depth, so a name that occurs twice
                // inside one cliente yields the first in document order. ToList runs the whole
                // projection before anything is truncated.
                var clientes = TratarRetornoEmXML.Descendants("cliente").Select(s => new ClienteBrasabexSapiensDTO
                {
                    codCli = s.Descendants("codCli").FirstOrDefault().Value,
                    nomCli = s.Descendants("nomCli").FirstOrDefault().Value,
                    apeCli = s.Descendants("apeCli").FirstOrDefault().Value,
                    insEst = s.Descendants("insEst").FirstOrDefault().Value,
                    insMun = s.Descendants("insMun").FirstOrDefault().Value,
                    cgcCpf = s.Descendants("cgcCpf").FirstOrDefault().Value,
                    endCli = s.Descendants("endCli").FirstOrDefault().Value,
                    cplEnd = s.Descendants("cplEnd").FirstOrDefault().Value,
                    cepCli = s.Descendants("cepCli").FirstOrDefault().Value,
                    baiCli = s.Descendants("baiCli").FirstOrDefault().Value,
                    cidCli = s.Descendants("cidCli").FirstOrDefault().Value,
                    sigUfs = s.Descendants("sigUfs").FirstOrDefault().Value,
                    datCad = s.Descendants("datCad").FirstOrDefault().Value
                }).ToList();

                // Trata arrays de usuario clientes em representante no Sapiens para uso
                var usuariosClientes = TratarRetornoEmXML.Descendants("historico").Select(s => new UsuarioClienteBrasabexSapiensDTO
                {
                    codRep = s.Descendants("codRep").FirstOrDefault().Value,
                    codCli = s.Descendants("codCli").FirstOrDefault().Value,
                }).ToList();

                // The truncates run in their own short-lived context, which is disposed before the
                // inserts start. The deletes and the inserts below therefore do not share a
                // context or a single unit of work.
                using(SydeRo.Context context = new SydeRo.Context())
                {
                    // The staging tables are emptied only after the response has been read and
                    // parsed. If an insert fails, the tables stay partly filled until the next
                    // successful run.
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaClienteBrasabexSapiens]");
                    // Each TRUNCATE is a separate command. If the second one fails, the first
                    // table has already been emptied.
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaUsuarioClienteBrasabexSapiens]");
                }

                // Rows are inserted one call at a time, in reply order. An exception on any row
                // keeps the rows already stored and skips the rest, including every user-client
                // link.
                foreach (var item in clientes)
                {
                    // Salvar registros de retorno na Base para relacionamento na geração de pedido
                    new ClienteBrasabexSapiensBusiness().InsertClienteBrasabexSapiens(item);
                }

                // The links are read from historico elements anywhere in the reply, not per
                // cliente. Each row therefore carries its own codRep and codCli pair and is stored
                // without checking that the client was loaded above.
                foreach (var item in usuariosClientes)
                {
                    // Salvar registros de retorno na Base para relacionamento na geração de pedido
                    new UsuarioClienteBrasabexSapiensBusiness().InsertUsuarioClienteBrasabexSapiens(item);
                }

            }
            catch (Exception ex)
            {
                // Sucesso is set only here. The caller has to check it, because no exception
                // leaves the method.
                retorno.Sucesso = false;
                // The method name is put in front of the message so that a caller running several
                // loads can tell which one failed. Only ex.Message is kept; the inner exceptions
                // and the stack trace are dropped.
                retorno.Mensagem = $"SelectClienteBrasabexSapiens - Message: {ex.Message}";
            }

            return retorno;

        }

        /// <summary>
        /// Reloads representatives and their links to superiors. Unlike the client load, it empties
        /// both staging tables before it sends the request, so a failed request or parse leaves
        /// them empty until the next run that succeeds.
        /// </summary>
        public Retorno SelectUsuarioBrasabexSapiens(string URLBase)
        {
            Retorno retorno = new Retorno();

            try
            {

                using(SydeRo.Context context = new SydeRo.Context())
                {
                    // The representative table and the superior-link table are emptied together
                    // because both are refilled from the same reply below.
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaUsuarioBrasabexSapiens]");
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaUsuarioSuperiorBrasabexSapiens]");
                }

                // Parametros para requisição

                string Json = "<soapenv:Envelope xmlns:soapenv='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ser='http://services.senior.com.br'>\r\n                                        <soapenv:Header/>\r\n                                        <soapenv:Body>\r\n                                            <ser:ConsultarGeral>\r\n                                                <user>nonio</user>\r\n                                                <password>PASSWORD_PLACEHOLDER</password>\r\n                                                <encryption>0</encryption>\r\n                                                <parameters>\r\n                                                <codEmp>9</codEmp>\r\n                                                <codFil>1</codFil>\r\n                                                <identificadorSistema>NONIO</identificadorSistema>\r\n                                                <sitRep>A</sitRep>\r\n                                                </parameters>\r\n                                            </ser:ConsultarGeral>\r\n                                        </soapenv:Body>\r\n                                    </soapenv:Envelope>";

                // Same request pattern as the client load, sent to the representative endpoint.
                // Its envelope adds a sitRep filter to the company and branch parameters.
                XElement TratarRetornoEmXML = XElement.Parse(_integracaoRepositorio.SelectCargaBrasabexSapiens(URLBase, "sapiens_Synccom_senior_g5_co_cad_representante?wsdl", Json).Result);

                // cgcCpf arrives as a number in exponent notation. Unless the text is exactly
                // "0.0", it is parsed as a decimal and the result's text is cut to exponent + 1
                // characters, which keeps the integer digits. For example, "1.2345678901E10"
                // parses to 12345678901, and exponent 10 keeps 11 characters, "12345678901". "0.0"
                // is stored unchanged. Any other value without an 'E' makes Split('E')[1] throw,
                // which fails the whole load.
                foreach (var item in TratarRetornoEmXML.Descendants("representante").Select(s => new UsuarioBrasabexSapiensDTO
                {
                    codRep = s.Descendants("codRep").FirstOrDefault().Value,
                    nomRep = s.Descendants("nomRep").FirstOrDefault().Value,
                    cgcCpf = s.Descendants("cgcCpf").FirstOrDefault().Value.ToString() != "0.0" ? decimal.Parse(s.Descendants("cgcCpf").FirstOrDefault().Value, NumberStyles.Any).ToString().Substring(0, Convert.ToInt32(s.Descendants("cgcCpf").FirstOrDefault().Value.ToString().Split('E')[1]) + 1) : s.Descendants("cgcCpf").FirstOrDefault().Value.ToString(),
                    endRep = s.Descendants("endRep").FirstOrDefault().Value,
                    cplEnd = s.Descendants("cplEnd").FirstOrDefault().Value,
                    cepRep = s.Descendants("cepRep").FirstOrDefault().Value,
                    baiRep = s.Descendants("baiRep").FirstOrDefault().Value,
                    cidRep = s.Descendants("cidRep").FirstOrDefault().Value,
                    sigUfs = s.Descendants("sigUfs").FirstOrDefault().Value
                }).ToList())
                {
                    // Salvar registros de retorno na Base para relacionamento na geração de pedido
                    new UsuarioBrasabexSapiensBusiness().InsertUsuarioBrasabexSapiens(item);
                }


                // Superior links come from historico elements anywhere in the reply and are
                // inserted only after every representative has been stored. Each historico element
                // needs both a codRep and a repSup child.
                foreach (var item in TratarRetornoEmXML.Descendants("historico").Select(s => new UsuarioSuperiorBrasabexSapiensDTO
                {
                    codRep = s.Descendants("codRep").FirstOrDefault().Value,
                    repSup = s.Descendants("repSup").FirstOrDefault().Value
                }).ToList())
                {
                    // Salvar registros de retorno na Base para relacionamento na geração de pedido
                    new UsuarioSuperiorBrasabexSapiensBusiness().InsertUsuarioSuperiorBrasabexSapiens(item);
                }


            }
            catch (Exception ex)
            {
                // As in every load here, a failure leaves behind whatever rows were inserted
                // before it, with the tables already truncated.
                retorno.Sucesso = false;
                // The message names this method so that a failure of the representative load can
                // be told apart from the others.
                retorno.Mensagem = $"SelectUsuarioBrasabexSapiens - Message: {ex.Message}";
            }

            return retorno;

        }

        /// <summary>
        /// Reloads payment terms and their installments. Both tables are truncated before the
        /// request, in the same order of steps as the representative load.
        /// </summary>
        public Retorno SelectCondicaoPagtoBrasabexSapiens(string URLBase)
        {
            Retorno retorno = new Retorno();

            try
            {

                using(SydeRo.Context context = new SydeRo.Context())
                {
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaCondicaoPagtoBrasabexSapiens]");
                    // The installment table is emptied together with its parent table, so no
                    // installment outlives the payment term it belongs to.
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaCondicaoPagtoParcelasBrasabexSapiens]");
                }

                // Parametros para requisição

                string Json = "<soapenv:Envelope xmlns:soapenv='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ser='http://services.senior.com.br'>\r\n                                       <soapenv:Header/>\r\n                                       <soapenv:Body>\r\n                                          <ser:ConsultarGeral>\r\n                                             <user>nonio</user>\r\n                                             <password>PASSWORD_PLACEHOLDER</password>\r\n                                             <encryption>0</encryption>\r\n                                             <parameters>\r\n                                                <codEmp>9</codEmp>\r\n                                                <codFil>1</codFil>\r\n                                                <identificadorSistema>NONIO</identificadorSistema>\r\n                                             </parameters>\r\n                                          </ser:ConsultarGeral>\r\n                                       </soapenv:Body>\r\n                                    </soapenv:Envelope>";

                // The envelope carries only the company, branch and system parameters, with no
                // status filter.
                XElement TratarRetornoEmXML = XElement.Parse(_integracaoRepositorio.SelectCargaBrasabexSapiens(URLBase, "sapiens_Synccom_senior_g5_co_cad_condicaopagamento?wsdl", Json).Result);

                // Each condicaoDePagamento element needs all six children. QtdPar, CodTpr and the
                // other fields are stored as the reply's raw text, without parsing. Installments
                // are read afterwards from every parcelas element in the reply and are linked back
                // only by their own CodCpg text.
                foreach (var item in TratarRetornoEmXML.Descendants("condicaoDePagamento").Select(s => new CondicaoPagtoBrasabexSapiensDTO
                {
                    CodCpg = s.Descendants("codCpg").FirstOrDefault().Value,
                    DesCpg = s.Descendants("desCpg").FirstOrDefault().Value,
                    AbrCpg = s.Descendants("abrCpg").FirstOrDefault().Value,
                    QtdPar = s.Descendants("qtdPar").FirstOrDefault().Value,
                    CodTpr = s.Descendants("codTpr").FirstOrDefault().Value,
                    AplCpg = s.Descendants("aplCpg").FirstOrDefault().Value
                }).ToList())
                {
                    // Salvar registros de retorno na Base para relacionamento na geração de pedido
                    new CondicaoPagtoBrasabexSapiensBusiness().InsertCondicaoPagtoBrasabexSapiens(item);
                }

                // Trata arrays de parcelas de condições de pagamento Sapiens

                foreach (var item in TratarRetornoEmXML.Descendants("parcelas").Select(s => new CondicaoPagtoParcelasBrasabexSapiensDTO
                {
                    CodCpg = s.Descendants("codCpg").FirstOrDefault().Value,
                    SeqIcp = s.Descendants("seqIcp").FirstOrDefault().Value,
                    QtdPar = s.Descendants("qtdPar").FirstOrDefault().Value,
                    DiaPar = s.Descendants("diaPar").FirstOrDefault().Value
                }).ToList())
                {
                    // Salvar registros de retorno na Base para relacionamento na geração de pedido
                    new CondicaoPagtoParcelasBrasabexSapiensBusiness().InsertCondicaoPagtoParcelasBrasabexSapiens(item);
                }

            }
            catch (Exception ex)
            {
                // Reaching this point after the truncates leaves the payment tables empty or
                // partly filled until the next load that succeeds.
                retorno.Sucesso = false;
                // The prefix names the payment-term load.
                retorno.Mensagem = $"SelectCondicaoPagtoBrasabexSapiens - Message: {ex.Message}";
            }

            return retorno;

        }

        /// <summary>
        /// Reloads price tables, their validity periods and the per-product prices. All three
        /// tables are emptied before the request.
        /// </summary>
        public Retorno SelectTabelaPrecoBrasabexSapiens(string URLBase)
        {
            Retorno retorno = new Retorno();

            try
            {

                using(SydeRo.Context context = new SydeRo.Context())
                {
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaTabelaPrecoBrasabexSapiens]");
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaValidadeBrasabexSapiens]");
                    // The three TRUNCATE commands run one after another. A failure in a later one
                    // leaves the earlier tables already empty.
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaValidadeProdutoBrasabexSapiens]");
                }

                // Parametros para requisição

                string Json = "<soapenv:Envelope xmlns:soapenv='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ser='http://services.senior.com.br'>\r\n                                       <soapenv:Header/>\r\n                                       <soapenv:Body>\r\n                                          <ser:ConsultarGeral>\r\n                                             <user>nonio</user>\r\n                                             <password>PASSWORD_PLACEHOLDER</password>\r\n                                             <encryption>0</encryption>\r\n                                             <parameters>\r\n                                                <codEmp>9</codEmp>\r\n                                                <codFil>1</codFil>\r\n                                                <identificadorSistema>NONIO</identificadorSistema>\r\n                                             </parameters>\r\n                                          </ser:ConsultarGeral>\r\n                                       </soapenv:Body>\r\n                                    </soapenv:Envelope>";

                // Same request pattern as the other loads, sent to the price-table endpoint.
                XElement TratarRetornoEmXML = XElement.Parse(_integracaoRepositorio.SelectCargaBrasabexSapiens(URLBase, "sapiens_Synccom_senior_g5_co_cad_tabelapreco?wsdl", Json).Result);

                // Only the code and the description are taken from each tabelaPreco element; the
                // validity and product rows are read by separate queries over the whole reply.
                foreach (var item in TratarRetornoEmXML.Descendants("tabelaPreco").Select(s => new TabelaPrecoBrasabexSapiensDTO
                {
                    CodTpr = s.Descendants("codTpr").FirstOrDefault().Value,
                    DesTpr = s.Descendants("desTpr").FirstOrDefault().Value
                }).ToList())
                {
                    // Salvar registros de retorno na Base para relacionamento na geração de pedido
                    new TabelaPrecoBrasabexSapiensBusiness().InsertTabelaPrecoBrasabexSapiens(item);
                }

                // datIni and datFim are stored as the reply's raw text, so their format is
                // whatever the service sends.
                foreach (var item in TratarRetornoEmXML.Descendants("validade").Select(s => new ValidadeBrasabexSapiensDTO
                {
                    CodTpr = s.Descendants("codTpr").FirstOrDefault().Value,
                    datFim = s.Descendants("datFim").FirstOrDefault().Value,
                    datIni = s.Descendants("datIni").FirstOrDefault().Value
                }).ToList())
                {
                    // Salvar registros de retorno na Base para relacionamento na geração de pedido
                    new ValidadeBrasabexSapiensBusiness().InsertValidadeBrasabexSapiens(item);
                }

                // QtdMax is converted only when its text contains an 'E'. It is then parsed as a
                // decimal and cut to exponent + 1 characters, which keeps the integer digits. For
                // example, "5.0E2" parses to 500 and the first 3 characters, "500", are kept.
                // "1.5E0" keeps 1 character, "1", so the fraction is dropped. Text without an 'E'
                // is stored as given, and so are PreBas and PerDsc. Each produto element must
                // carry its own codTpr.
                foreach (var item in TratarRetornoEmXML.Descendants("produto").Select(s => new ValidadeProdutoBrasabexSapiensDTO
                {
                    CodTpr = s.Descendants("codTpr").FirstOrDefault().Value,
                    CodPro = s.Descendants("codPro").FirstOrDefault().Value,
                    QtdMax = s.Descendants("qtdMax").FirstOrDefault().Value.Split('E').Count() > 1 ? decimal.Parse(s.Descendants("qtdMax").FirstOrDefault().Value, NumberStyles.Any).ToString().Substring(0, Convert.ToInt32(s.Descendants("qtdMax").FirstOrDefault().Value.ToString().Split('E')[1]) + 1) : s.Descendants("qtdMax").FirstOrDefault().Value.ToString(),
                    PreBas = s.Descendants("preBas").FirstOrDefault().Value,
                    PerDsc = s.Descendants("perDsc").FirstOrDefault().Value
                }).ToList())
                {
                    // Salvar registros de retorno na Base para relacionamento na geração de pedido
                    new ValidadeProdutoBrasabexSapiensBusiness().InsertValidadeProdutoBrasabexSapiens(item);
                }

            }
            catch (Exception ex)
            {
                // Any failure in the request, the parse, a conversion or an insert ends up here,
                // after the three tables were emptied.
                retorno.Sucesso = false;
                // The prefix names the price-table load.
                retorno.Mensagem = $"SelectTabelaPrecoBrasabexSapiens - Message: {ex.Message}";
            }

            return retorno;

        }

        /// <summary>
        /// Reloads product families into one staging table, which is truncated before the request.
        /// </summary>
        public Retorno SelectFamiliaBrasabexSapiens(string URLBase)
        {
            Retorno retorno = new Retorno();

            try
            {

                using(SydeRo.Context context = new SydeRo.Context())
                {
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaFamiliaBrasabexSapiens]");
                }

                // Parametros para requisição

                string Json = "<soapenv:Envelope xmlns:soapenv='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ser='http://services.senior.com.br'>\r\n                                      <soapenv:Body>\r\n                                        <ser:ConsultarGeral>\r\n                                          <user>nonio</user>\r\n                                          <password>PASSWORD_PLACEHOLDER</password>\r\n                                          <encryption>0</encryption>\r\n                                          <parameters>\r\n                                            <codEmp>9</codEmp>\r\n                                            <codFil>1</codFil>\r\n                                            <identificadorSistema>NONIO</identificadorSistema>\r\n                                            <sitFam>A</sitFam>\r\n                                          </parameters>\r\n                                        </ser:ConsultarGeral>\r\n                                      </soapenv:Body>\r\n                                    </soapenv:Envelope>";

                // Same request pattern, sent to the family endpoint. A reply that is not XML
                // leaves the family table empty.
                XElement TratarRetornoEmXML = XElement.Parse(_integracaoRepositorio.SelectCargaBrasabexSapiens(URLBase, "sapiens_Synccom_senior_g5_co_cad_familias?wsdl", Json).Result);

                // CodOri relates each family to the product origins loaded by
                // SelectOrigemProdutoBrasabexSapiens. That method runs separately, so the two can
                // be out of step.
                foreach (var item in TratarRetornoEmXML.Descendants("familia").Select(s => new FamiliaBrasabexSapiensDTO
                {
                    CodFam = s.Descendants("codFam").FirstOrDefault().Value,
                    DesFam = s.Descendants("desFam").FirstOrDefault().Value,
                    CodOri = s.Descendants("codOri").FirstOrDefault().Value
                }).ToList())
                {
                    // Salvar registros de retorno na Base para relacionamento na geração de pedido
                    new FamiliaBrasabexSapiensBusiness().InsertFamiliaBrasabexSapiens(item);
                }

            }
            catch (Exception ex)
            {
                // Sucesso is set to false only here; a completed run returns the Retorno
                // untouched.
                retorno.Sucesso = false;
                // The prefix names the family load.
                retorno.Mensagem = $"SelectFamiliaBrasabexSapiens - Message: {ex.Message}";
            }

            return retorno;

        }

        /// <summary>
        /// Reloads product origins, the codes that families refer to through CodOri. The table is
        /// truncated before the request.
        /// </summary>
        public Retorno SelectOrigemProdutoBrasabexSapiens(string URLBase)
        {
            Retorno retorno = new Retorno();

            try
            {

                using(SydeRo.Context context = new SydeRo.Context())
                {
                    context.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaOrigemProdutoBrasabexSapiens]");
                }

                // Parametros para requisição

                string Json = "<soapenv:Envelope xmlns:soapenv='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ser='http://services.senior.com.br'>\r\n                                      <soapenv:Body>\r\n                                        <ser:ConsultarGeral>\r\n                                          <user>nonio</user>\r\n                                          <password>PASSWORD_PLACEHOLDER</password>\r\n                                          <encryption>0</encryption>\r\n                                          <parameters>\r\n                                            <codEmp>9</codEmp>\r\n                                            <codFil>1</codFil>\r\n                                            <identificadorSistema>NONIO</identificadorSistema>\r\n                                          </parameters>\r\n                                        </ser:ConsultarGeral>\r\n                                      </soapenv:Body>\r\n                                    </soapenv:Envelope>";

                // This endpoint's path differs in shape from the other loads, but it goes through
                // the same repository call and the same parse.
                XElement TratarRetornoEmXML = XElement.Parse(_integracaoRepositorio.SelectCargaBrasabexSapiens(URLBase, "sapiens_Synccom_senior_g5_co_ger_cad_produto_origemProduto?wsdl", Json).Result);

                // Each origensProduto element must contain both codOri and desOri. The rows are
                // inserted in reply order, one business call each.
                foreach (var item in TratarRetornoEmXML.Descendants("origensProduto").Select(s => new OrigemProdutoBrasabexSapiensDTO
                {
                    CodOri = s.Descendants("codOri").FirstOrDefault().Value,
                    DesOri = s.Descendants("desOri").FirstOrDefault().Value
                }).ToList())
                {
                    // Salvar registros de retorno na Base para relacionamento na geração de pedido
                    new OrigemProdutoBrasabexSapiensBusiness().InsertOrigemProdutoBrasabexSapiens(item);
                }

            }
            catch (Exception ex)
            {
                // A failure here leaves the origin table empty or partly filled. Families that
                // were loaded separately may then refer to origins that are missing.
                retorno.Sucesso = false;
                // The prefix names the origin load.
                retorno.Mensagem = $"SelectOrigemProdutoBrasabexSapiens - Message: {ex.Message}";
            }

            // The Retorno is returned in both cases. Only the catch above changes it.
            return retorno;

        }
    }
}

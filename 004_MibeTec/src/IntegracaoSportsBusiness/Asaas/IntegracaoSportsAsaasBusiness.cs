/*
 * Issues, cancels and tracks bank slips at the Asaas gateway for sports sales, and mirrors each
 * slip as a cash-flow row. Issuing reads the sale's rows from VendaSportsRepositorio and creates
 * the gateway customer from the first row's responsible-party data. Each slip is then sent through
 * EnviarBoletoEmissaoAsaas, which writes its cash-flow row through the shared FluxoCaixaBusiness.
 * The cancel and batch methods start from those cash-flow rows, use IdIntegracao as the gateway
 * slip id, and ask VendaSportsRepositorio to recalculate the sale status. Every gateway repository
 * call is waited on with .Result, so each method runs synchronously.
 */
using Newtonsoft.Json;
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Sports;
using SydeRo;
using QualeMex.Base;
using QualeMex.IntegracaoSports.Asaas;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.IntegracaoSports.Asaas;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MibeTec.IntegracaoSportsBusiness.Asaas
{
    public class IntegracaoSportsAsaasBusiness : BaseBusiness<BaseDTO>
    {
        private readonly IntegracaoSportsAsaasRepositorio _integracaoSportsAsaasRepositorio;
        private readonly VendaSportsRepositorio _vendaSportsRepositorio;
        /// <summary>
        /// Shared by issuing, cancelling and the batch jobs. inserirBoletoFluxoCaixa builds its own
        /// FluxoCaixaBusiness with an explicit Context instead.
        /// </summary>
        private readonly FluxoCaixaBusiness _fluxoCaixaBusiness;

        public IntegracaoSportsAsaasBusiness()
        {
            _integracaoSportsAsaasRepositorio = new IntegracaoSportsAsaasRepositorio();
            _vendaSportsRepositorio = new VendaSportsRepositorio();
            _fluxoCaixaBusiness = new FluxoCaixaBusiness();
        }

        /// <summary>
        /// Issues every slip of a sale. A row with Taxa 1 yields one slip of ValorUnitario at its
        /// own Vencimento. Any other row yields QtdeParcelas slips, each due one month after the
        /// previous. Example: QtdeParcelas 3, ValorUnitario 100 and ValorDesconto 10 give three
        /// slips of 90, described "Parcela 1/3" to "Parcela 3/3" plus the discount text. After all
        /// rows are sent, the sale status is set to 100003.
        /// </summary>
        public Retorno EmissaoBoletoAsaas(int IdUsuario, int IdEmpresa, int IdVenda)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Only the first row supplies the customer data; the other rows are used only for
                // their slips.
                List<DadosBoletoQualeMex> vendas = _vendaSportsRepositorio.SelectVendaSportsDadosBoletoPorIdVenda(IdVenda);
                if (vendas != null && vendas.Count > 0)
                {
                    DadosBoletoQualeMex venda = vendas[0];

                    DadosClienteAsaasDTO dadosCliente = new DadosClienteAsaasDTO();
                    dadosCliente.cpfCnpj = venda.CPFResponsavel;
                    // Phones are stripped of punctuation by limparTelefone before sending;
                    // CPF/CNPJ and postal code are sent exactly as stored.
                    dadosCliente.phone = limparTelefone(venda.TelefoneResponsavel);
                    dadosCliente.email = venda.EmailResponsavel;
                    dadosCliente.mobilePhone = limparTelefone(venda.CelularResponsavel);
                    dadosCliente.addressNumber = venda.NumeroEnderecoResponsavel;
                    dadosCliente.name = venda.Responsavel;
                    dadosCliente.postalCode = venda.CepResponsavel;

                    // .Result blocks until the gateway answers. A faulted task throws an
                    // AggregateException, whose message the catch below returns.
                    Retorno retornoCliente = _integracaoSportsAsaasRepositorio.CriarClienteAsaas(dadosCliente).Result;
                    if (retornoCliente.Sucesso)
                    {
                        // On success Data is read as the gateway customer id, and every slip of
                        // this sale is linked to it.
                        string idClienteAsaas = (string)retornoCliente.Data;

                        foreach (var item in vendas)
                        {
                            if (item.Taxa == 1)
                            {
                                string observacao = string.Format("Núm. Referência {0} - Aluno({1}) - Taxa {2}", item.Id, item.NomeAluno, item.NomeProduto);
                                // Valor must be set before EnviarBoletoEmissaoAsaas, which takes
                                // the amount from it. Fee rows ignore ValorDesconto.
                                item.Valor = item.ValorUnitario;
                                Retorno retornoBoleto = EnviarBoletoEmissaoAsaas(item, observacao, idClienteAsaas, item.Vencimento, IdUsuario, IdEmpresa);
                                if (!retornoBoleto.Sucesso)
                                {
                                    // Returning here leaves any slips already sent for earlier
                                    // rows or installments at the gateway and in cash flow, and
                                    // the sale status is not updated.
                                    return retornoBoleto;
                                }
                            }
                            else
                            {
                                DateTime dataVencimento = item.Vencimento;
                                // A QtdeParcelas of zero or less sends no slip for this row, yet
                                // the sale status is still updated below.
                                for (int i = 0; i < item.QtdeParcelas; i++)
                                {
                                    string observacao = string.Format("Núm. Referência {0} - Aluno({1}) - Parcela {2}/{3}", item.Id, item.NomeAluno, (i + 1).ToString(), item.QtdeParcelas);
                                    //Ajuste para carne com desconto
                                    if (item.ValorDesconto > 0M)
                                    {
                                        // The discount is taken off every installment, not once
                                        // per sale: 100 minus 10 gives 90 on each slip.
                                        observacao += string.Format(" com desconto de R${0} Motivo:{1}", item.ValorDesconto, item.MotivoDesconto);
                                        item.Valor = item.ValorUnitario - item.ValorDesconto;
                                    }
                                    else
                                    {
                                        item.Valor = item.ValorUnitario;
                                    }
                                    Retorno retornoBoleto = EnviarBoletoEmissaoAsaas(item, observacao, idClienteAsaas, dataVencimento, IdUsuario, IdEmpresa);
                                    if (!retornoBoleto.Sucesso)
                                    {
                                        return retornoBoleto;
                                    }
                                    // AddMonths clamps to the last day of shorter months, and the
                                    // clamped day carries forward. A due day of 31 becomes 28 or
                                    // 29 in February and stays there for the later installments.
                                    dataVencimento = dataVencimento.AddMonths(1);
                                    Console.WriteLine(observacao);
                                }
                            }
                        }
                        // Reached only after the gateway has accepted every slip of every row.
                        _vendaSportsRepositorio.UpdateStatusVendaSports(100003, IdVenda, null);
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Boleto emitido com sucesso!";
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoCliente.Mensagem;
                    }
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Venda não encontrada!";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }
            return retorno;
        }

        /// <summary>
        /// Issues one extra slip for a sale, with a due date and amount given by the caller and the
        /// first row's customer data and Id. The sale status is not changed, and no discount logic
        /// applies.
        /// </summary>
        public Retorno EmissaoBoletoAvulsoAsaas(int IdUsuario, int IdEmpresa, int IdVenda, DateTime DataVencimento, decimal Valor, string Observacao)
        {
            Retorno retorno = new Retorno();
            try
            {
                List<DadosBoletoQualeMex> vendas = _vendaSportsRepositorio.SelectVendaSportsDadosBoletoPorIdVenda(IdVenda);
                if (vendas != null && vendas.Count > 0)
                {
                    DadosBoletoQualeMex venda = vendas[0];

                    DadosClienteAsaasDTO dadosCliente = new DadosClienteAsaasDTO();
                    dadosCliente.cpfCnpj = venda.CPFResponsavel;
                    dadosCliente.phone = limparTelefone(venda.TelefoneResponsavel);
                    dadosCliente.email = venda.EmailResponsavel;
                    dadosCliente.mobilePhone = limparTelefone(venda.CelularResponsavel);
                    dadosCliente.addressNumber = venda.NumeroEnderecoResponsavel;
                    dadosCliente.name = venda.Responsavel;
                    dadosCliente.postalCode = venda.CepResponsavel;

                    Retorno retornoCliente = _integracaoSportsAsaasRepositorio.CriarClienteAsaas(dadosCliente).Result;
                    if (retornoCliente.Sucesso)
                    {
                        string idClienteAsaas = (string)retornoCliente.Data;

                        string observacao = string.Format("Núm. Referência {0} - Aluno({1}) - Boleto Avulso: {2}", venda.Id, venda.NomeAluno, Observacao);
                        // Overwrites the row's Valor so that EnviarBoletoEmissaoAsaas sends the
                        // caller's amount.
                        venda.Valor = Valor;
                        Retorno retornoBoleto = EnviarBoletoEmissaoAsaas(venda, observacao, idClienteAsaas, DataVencimento, IdUsuario, IdEmpresa);
                        if (retornoBoleto.Sucesso)
                        {
                            retorno.Sucesso = true;
                            retorno.Mensagem = "Boleto emitido com sucesso!";
                        }
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = retornoBoleto.Mensagem;
                        }
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoCliente.Mensagem;
                    }
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Venda não econtrada!";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }
            return retorno;
        }

        /// <summary>
        /// Sends one slip to the gateway and, on success, records it in the cash flow. The amount
        /// comes from dadosBoletoLanrirel.Valor, so callers must set Valor before calling. A
        /// cash-flow failure after the gateway call is not checked, so the slip can exist at the
        /// gateway with no cash-flow row.
        /// </summary>
        private Retorno EnviarBoletoEmissaoAsaas(DadosBoletoQualeMex dadosBoletoLanrirel, string observacao, string idClienteAsaas, DateTime vencimento, int idUsuario, int idEmpresa)
        {
            // The gateway receives the due date as yyyy-MM-dd text, while the cash-flow row keeps
            // the DateTime.
            string dataVencimento = vencimento.ToString("yyyy-MM-dd");
            // Descriptions over 500 characters are cut. The cut text is also what the cash-flow
            // row stores, because observacao is reassigned before preencherFluxoCaixaDTO is
            // called.
            if (observacao.Length > 500)
            {
                observacao = observacao.Substring(0, 500);
            }
            DadosBoletoAsaasDTO dadosBoletoAsaas = new DadosBoletoAsaasDTO();
            dadosBoletoAsaas.customer = idClienteAsaas;
            dadosBoletoAsaas.value = dadosBoletoLanrirel.Valor;
            dadosBoletoAsaas.billingType = "BOLETO";
            dadosBoletoAsaas.dueDate = dataVencimento;
            dadosBoletoAsaas.description = observacao;
            // The row Id is sent as externalReference. AjustarBoletoAsaasTmp later queries the
            // gateway with the same Id as text.
            dadosBoletoAsaas.externalReference = dadosBoletoLanrirel.Id.ToString();
            Retorno retornoBoleto = _integracaoSportsAsaasRepositorio.EmitirBoletoAsaas(dadosBoletoAsaas).Result;
            if (retornoBoleto.Sucesso)
            {
                // On success Data is read as ResponseDataAsaas. Its id becomes the cash-flow
                // IdIntegracao that the cancel and status jobs use, and bankSlipUrl becomes the
                // stored slip link.
                ResponseDataAsaas responseData = (ResponseDataAsaas)retornoBoleto.Data;
                string codigoAsaas = responseData.id;
                string linkBoleto = responseData.bankSlipUrl;
                FluxoCaixaDTO fluxoCaixa = preencherFluxoCaixaDTO(dadosBoletoLanrirel, vencimento, idUsuario, idEmpresa, observacao, codigoAsaas, linkBoleto);
                _fluxoCaixaBusiness.CriarBoletoIntegracaoFluxoCaixa(fluxoCaixa);
            }
            return retornoBoleto;
        }

        /// <summary>
        /// Cancels every slip of a sale that is not in status 8500 or 8502, then recalculates the
        /// sale status. Each gateway cancel call is waited on and a failed cancel makes the method
        /// report failure. The Context opened here is not
        /// used.
        /// </summary>
        public Retorno CancelarBoletoAsaasIdVenda(int idVenda)
        {
            Retorno retorno = new Retorno();
            retorno.Sucesso = true;
            using (Context ctx = new Context())
            {
                try
                {
                    Retorno<List<FluxoCaixaDTO>> fluxoCaixaRetorno = _fluxoCaixaBusiness.SelectFluxoCaixaPorIdVenda(idVenda);
                    if (fluxoCaixaRetorno.Sucesso)
                    {
                        List<FluxoCaixaDTO> fluxoCaixas = fluxoCaixaRetorno.Data;
                        for (int i = 0; i < fluxoCaixas.Count; i++)
                        {
                            FluxoCaixaDTO fluxoCaixa = fluxoCaixas[i];
                            // 8500 and 8502 are the codes deparaStatusAsaasLanrirel gives for
                            // received and deleted slips, so paid and deleted slips are left
                            // alone.
                            if (fluxoCaixa.IdTipoStatusPagamento != 8500 && fluxoCaixa.IdTipoStatusPagamento != 8502)
                            {
                                // A failed cancel does not stop the loop; later slips are still
                                // tried. The message is the same whether one cancel failed or
                                // several did.
                                if (!_integracaoSportsAsaasRepositorio.CancelarBoletoAsaas(fluxoCaixa.IdIntegracao).Result)
                                {
                                    retorno.Sucesso = false;
                                    retorno.Mensagem = "Erro ao cancelar o boleto, consulte a situação do boleto do portal do Asaas.";
                                }
                            }
                        }
                    }
                    // Runs even when the cash-flow query failed or some cancel failed.
                    _vendaSportsRepositorio.AtualizarStatusVendaRobo(idVenda);
                    return retorno;
                }
                catch (Exception e)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = e.Message;
                    return retorno;
                }
            }
        }

        public Retorno CancelarBoletoAsaas(string codigoBoleto, int? idVenda)
        {
            Retorno retorno = new Retorno();
            // Starts as a failure, so every path without a successful cancel, including an empty
            // code, reports Sucesso false.
            retorno.Sucesso = false;
            try
            {
                if (!string.IsNullOrEmpty(codigoBoleto))
                {
                    retorno.Sucesso = _integracaoSportsAsaasRepositorio.CancelarBoletoAsaas(codigoBoleto).Result;
                    if (retorno.Sucesso)
                    {
                        retorno.Mensagem = "Boleto cancelado com sucesso.";
                        // Nas validações de cartão a integração ela não tem a venda relacionada por isso que é nulo.
                        if (idVenda.HasValue)
                        {
                            _vendaSportsRepositorio.AtualizarStatusVendaRobo(idVenda.Value);
                        }
                        
                    }
                    else
                    {
                        retorno.Mensagem = "Erro ao cancelar o boleto, consulte a situação do boleto do portal do Asaas.";
                    }

                }
                else
                {
                    retorno.Mensagem = "Erro ao cancelar o boleto, codigo Asaas não informado.";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }

        public Retorno ReceberEmDinheiroAsaas(string codigoBoleto, string dataPagamento, decimal valor)            
        {
            Retorno retorno = new Retorno();
            try
            {
                // DateTime.Parse uses the current culture, so the accepted text format depends on
                // the server. Unparsable text throws and is reported through the catch.
                DateTime dtPagemento = DateTime.Parse(dataPagamento);

                DadosReceiveInCash dadosRecebimento = new DadosReceiveInCash();
                // Asks the gateway to notify the customer of the cash payment.
                dadosRecebimento.notifyCustomer = true;
                dadosRecebimento.value = valor;
                dadosRecebimento.paymentDate = dtPagemento.ToString("yyyy-MM-dd");

                if (!string.IsNullOrEmpty(codigoBoleto))
                {
                    // The whole Retorno is replaced by the repository's, so on failure the
                    // repository's message reaches the caller unchanged.
                    retorno = _integracaoSportsAsaasRepositorio.ReceberEmDinheiroAsaas(codigoBoleto, dadosRecebimento).Result;
                    if (retorno.Sucesso)
                    {                        
                        retorno.Mensagem = "Boleto alterado com sucesso.";
                    }
                }
                else
                {
                    // Sucesso is not set on this path, so the result carries whatever a new
                    // Retorno holds.
                    retorno.Mensagem = "Erro ao alterar situação do boleto para PAGO, codigo Asaas não informado.";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Removes parentheses, hyphens, dots and spaces and keeps every other character, so "(11)
        /// 9876-5432" becomes "1198765432". Null or empty input is returned as is.
        /// </summary>
        private string limparTelefone(string telefone)
        {
            if (!string.IsNullOrEmpty(telefone))
            {
                telefone = telefone.Replace("(", "");
                telefone = telefone.Replace(")", "");
                telefone = telefone.Replace("-", "");
                telefone = telefone.Replace(".", "");
                telefone = telefone.Replace(" ", "");
            }

            return telefone;
        }

        /// <summary>
        /// Writes a cash-flow row inside its own Context. It copies Sucesso and Mensagem from
        /// FluxoCaixaBusiness, and Data as well on success.
        /// </summary>
        private Retorno inserirBoletoFluxoCaixa(FluxoCaixaDTO fluxoCaixa)
        {
            Retorno retorno = new Retorno();
            using (Context ctx = new Context())
            {
                try
                {
                    Retorno retornoFluxoCaixa = new FluxoCaixaBusiness().InsertUpdateFluxoCaixa(ctx, fluxoCaixa);
                    if (retornoFluxoCaixa.Sucesso)
                    {
                        retorno.Data = retornoFluxoCaixa.Data;
                        retorno.Sucesso = retornoFluxoCaixa.Sucesso;
                        retorno.Mensagem = retornoFluxoCaixa.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = retornoFluxoCaixa.Sucesso;
                        retorno.Mensagem = retornoFluxoCaixa.Mensagem;
                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    // On an exception the message is the translated term txtOcorreuErro for the
                    // row's user and company.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(fluxoCaixa.IdUsuario, fluxoCaixa.IdEmpresa, "txtOcorreuErro");
                }
            }
            return retorno;
        }

        /// <summary>
        /// Builds the cash-flow row for a newly issued slip: type 8600, and status 8503, the same
        /// code deparaStatusAsaasLanrirel gives PENDING. The amount comes from Valor, the sale from
        /// Id, and the gateway id and slip link from the issue response. IdUsuario is also recorded
        /// as the user who made the last change.
        /// </summary>
        private FluxoCaixaDTO preencherFluxoCaixaDTO(DadosBoletoQualeMex dadosBoletoLanrirel, DateTime Vencimento, int IdUsuario, int IdEmpresa, string observacao, string codigoAsaas, string linkBoleto)
        {
            FluxoCaixaDTO fluxoCaixa = new FluxoCaixaDTO();
            fluxoCaixa.IdTipoFluxoCaixa = 8600;
            fluxoCaixa.Observacao = observacao;
            fluxoCaixa.DataVencimento = Vencimento;
            fluxoCaixa.IdTipoStatusPagamento = 8503;
            fluxoCaixa.Valor = dadosBoletoLanrirel.Valor;
            fluxoCaixa.IdVendaSports = dadosBoletoLanrirel.Id;
            fluxoCaixa.IdUsuario = IdUsuario;
            fluxoCaixa.IdEmpresa = IdEmpresa;
            fluxoCaixa.IdCliente = dadosBoletoLanrirel.IdCliente;
            fluxoCaixa.IdIntegracao = codigoAsaas;
            fluxoCaixa.Boleto = linkBoleto;
            fluxoCaixa.IdUsuarioAlteracao = IdUsuario;
            return fluxoCaixa;
        }

        #region Métodos de automação para atualizações boleto emitidos no Asaas

        /// <summary>
        /// Polling job. For each open cash-flow slip it asks the gateway for the current status and
        /// maps it. When the mapped code is non-zero and differs from the stored one, it updates
        /// the row with the payment date and recalculates the sale. Example: a row stored as 8503
        /// whose gateway status is RECEIVED maps to 8500, so the row and its sale are updated and
        /// alterado rises by one.
        /// </summary>
        public Retorno AtualizarStatusBoletoAsaas()
        {
            Retorno retorno = new Retorno();
            LogAtualizacaoBoleto log = new LogAtualizacaoBoleto();
            try
            {
                Retorno<List<FluxoCaixaDTO>> retornoFluxoCaixa = _fluxoCaixaBusiness.SelectFluxoCaixaBoletoEmAberto();
                if (retornoFluxoCaixa.Sucesso)
                {
                    List<FluxoCaixaDTO> fluxoCaixas = retornoFluxoCaixa.Data;
                    if (fluxoCaixas != null && fluxoCaixas.Count > 0)
                    {
                        log.pendente = fluxoCaixas.Count;
                        log.alterado = 0;
                        Console.WriteLine("Total de Registro pendente de atualização: " + fluxoCaixas.Count.ToString());
                        for (int i = 0; i < fluxoCaixas.Count; i++)
                        {
                            FluxoCaixaDTO fluxoCaixa = fluxoCaixas[i];
                            // If the query fails, the row is skipped without being counted or
                            // logged.
                            Retorno<BoletoAsaasDTO> retornoAsaas = _integracaoSportsAsaasRepositorio.ConsultarBoletoAsaas(fluxoCaixa.IdIntegracao).Result;
                            if (retornoAsaas.Sucesso)
                            {
                                BoletoAsaasDTO boletoAsaas = retornoAsaas.Data;
                                int statusPagemento = deparaStatusAsaasLanrirel(boletoAsaas.Status);
                                if (statusPagemento != 0 && !statusPagemento.Equals(fluxoCaixa.IdTipoStatusPagamento))
                                {
                                    _fluxoCaixaBusiness.AtualizarBoletoFluxoCaixaRobo(fluxoCaixa.Id, statusPagemento, boletoAsaas.Pagamento);
                                    // Rows reaching this line must have IdVendaSports. A null
                                    // makes .Value throw, and the catch then ends the run for all
                                    // remaining rows.
                                    _vendaSportsRepositorio.AtualizarStatusVendaRobo(fluxoCaixa.IdVendaSports.Value);
                                    log.alterado++;
                                    Console.WriteLine("Status " + fluxoCaixa.IdTipoStatusPagamento + " - " + statusPagemento);
                                }
                            }
                        }
                    }
                    // Set whenever the query succeeds, even with no pending rows; in that case
                    // pendente and alterado stay 0.
                    log.mensagem = "Processado com sucesso!!";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
                log.mensagem = e.Message;
            }
            // Placed outside the try, so the log is stored on every run, including after an
            // exception. A failure here escapes the method.
            _vendaSportsRepositorio.InserirAuditoriaLogAtualizacaoBoleto(JsonConvert.SerializeObject(log));
            return retorno;
        }

        /// <summary>
        /// Maps gateway status text to internal payment codes; RECEIVED and RECEIVED_IN_CASH both
        /// give 8500. Any other text, including null, gives 0, which AtualizarStatusBoletoAsaas
        /// treats as no change.
        /// </summary>
        private int deparaStatusAsaasLanrirel(string statusAsaas)
        {
            int retorno = 0;
            switch (statusAsaas)
            {
                case "OVERDUE":
                    retorno = 8501;
                    break;
                case "PENDING":
                    retorno = 8503;
                    break;
                case "RECEIVED":
                    retorno = 8500;
                    break;
                case "RECEIVED_IN_CASH":
                    retorno = 8500;
                    break;
                case "DELETED":
                    retorno = 8502;
                    break;

            }
            return retorno;
        }

        /// <summary>
        /// For each sale from SelectVendaSportsParaAtualizarTmp, lists the gateway slips by
        /// customer id and sale Id and creates cash-flow rows for those still due. An empty list
        /// means no work is done, and a null list reports the sale as not found. Failed gateway
        /// queries are skipped.
        /// </summary>
        public Retorno AjustarBoletoAsaasTmp()
        {
            Retorno retorno = new Retorno();
            try
            {
                List<DadosBoletoQualeMex> listaVenda = _vendaSportsRepositorio.SelectVendaSportsParaAtualizarTmp();
                if (listaVenda != null)
                {
                    for (int i = 0; i < listaVenda.Count; i++)
                    {
                        DadosBoletoQualeMex venda = listaVenda[i];
                        Retorno<List<BoletoAsaasDTO>> retornoAsaas = _integracaoSportsAsaasRepositorio.ConsultarBoletoAsaas(venda.IdClienteAsaas, venda.Id.ToString()).Result;
                        if (retornoAsaas.Sucesso)
                        {
                            // Any exception from CriarFluxoCaixaTmp reaches the catch below and
                            // stops processing of the remaining sales.
                            CriarFluxoCaixaTmp(retornoAsaas.Data, venda.NomeAluno, venda.Id.ToString());
                        }
                    }
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Venda não econtrada!";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;

            }
            return retorno;
        }

        private void CriarFluxoCaixaTmp(List<BoletoAsaasDTO> listaBoleto, string NomeAluno, string idVenda)
        {
            DateTime dataAtual = DateTime.Now;
            // Keeps only slips due strictly after now. The comparison includes the time of day.
            listaBoleto = listaBoleto.Where(b => b.Vencimento > dataAtual).ToList();
            for (int i = 0; i < listaBoleto.Count; i++)
            {
                BoletoAsaasDTO boleto = listaBoleto[i];
                FluxoCaixaDTO fluxoCaixa = new FluxoCaixaDTO();

                // Reuses the gateway description when one is present; otherwise builds a reference
                // text from the slip's sale id and the student name.
                if (!string.IsNullOrEmpty(boleto.Observacao))
                {
                    fluxoCaixa.Observacao = boleto.Observacao;
                }
                else
                {
                    fluxoCaixa.Observacao = "Núm. Referência " + boleto.IdVenda + " - Aluno(" + NomeAluno + ")";
                }
                fluxoCaixa.DataVencimento = boleto.Vencimento;
                // Valor.Value throws when the slip has no amount, and int.Parse throws when
                // IdVenda is not a whole number. Either one ends the loop.
                fluxoCaixa.Valor = boleto.Valor.Value;
                fluxoCaixa.IdVendaSports = int.Parse(boleto.IdVenda);
                fluxoCaixa.IdIntegracao = boleto.IdBoletoAsaas;
                fluxoCaixa.Boleto = boleto.Imagem;
                fluxoCaixa.DataPagamento = boleto.Pagamento;
                // Unlike preencherFluxoCaixaDTO, this sets no status, type, user, company or
                // client. Those fields reach CriarBoletoIntegracaoFluxoCaixa as the new
                // FluxoCaixaDTO holds them.
                _fluxoCaixaBusiness.CriarBoletoIntegracaoFluxoCaixa(fluxoCaixa);
            }
        }

        /// <summary>
        /// Reads the sales selected for manual renewal and only prints a countdown line for each;
        /// no gateway or cash-flow call is made. Example: three sales print 3, 2 and 1 before their
        /// Ids. Sucesso is true whenever the read does not throw, even when nothing was found.
        /// </summary>
        public Retorno RenovacaoManualBoletoAsaas()
        {
            Retorno retorno = new Retorno();
            try
            {
                List<DadosBoletoQualeMex> listaVenda = _vendaSportsRepositorio.SelectVendaSportsParaRenovacaoManual();
                if (listaVenda != null && listaVenda.Count > 0)
                {
                    int c = listaVenda.Count;
                    foreach (DadosBoletoQualeMex venda in listaVenda)
                    {
                        Console.WriteLine(c.ToString() + " - Iniciou Venda: " + venda.Id.ToString());
                        c--;
                    }
                }
                retorno.Sucesso = true;
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }
            return retorno;
        }
        /// <summary>
        /// Run summary that AtualizarStatusBoletoAsaas serializes to JSON; the lower-case property
        /// names become the JSON keys.
        /// </summary>
        private class LogAtualizacaoBoleto
        {
            public int pendente { get; set; }
            public int alterado { get; set; }
            public string mensagem { get; set; }
        }

        #endregion
    }
}

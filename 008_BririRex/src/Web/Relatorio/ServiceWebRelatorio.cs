/*
 * Runs reporting queries for a web service layer: each public method builds a new
 * RelatorioBusiness, forwards its filter ids and date range in the order received, and turns the
 * Retorno<DataSet> it gets back into a new Retorno<DataSet> for the caller. Business failures pass
 * their own message through, while an exception thrown inside a method's try block becomes a
 * failed result with a fixed text, so such exceptions do not propagate to callers. No method
 * writes a field or depends on another having run first. The two Exportar methods also read
 * caminhoImagemAvaliacao, a member of this partial class. Arrays and dates are not checked here,
 * so null, empty or reversed inputs reach the business layer as given.
 */
using MibeTec.Relatorios;
using QualeMex.Relatorios;
using ZenraVel.Retornos;
using System;
using System.Data;
using ZenraVel;
using System.Web.Script.Serialization;


namespace BririRex.Web.Relatorio
{
    public partial class ServiceWebRelatorio : IServiceWebRelatorio
    {
        #region Method

        /// <summary>
        /// Takes sixteen parameters, twelve of them int[] filters, and forwards them in exactly
        /// this order; because the arrays share a type, swapping two of them here or at a call site
        /// still compiles but filters on the wrong dimension.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaAnaliticoExtracao(int IdEmpresa, int IdUsuario,
                                  int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
                                  int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // The result handed back is this separate object, never retornoResultado itself, so
            // only the fields copied below cross from the business result to the caller.
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // A RelatorioBusiness instance lives only for this call; anything it throws,
                // whether while being constructed or while running the query, lands in the catch
                // block below.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoPesquisaAnaliticoExtracao(IdEmpresa, IdUsuario,
                                                                                    IdDiretoria, IdRegional, IdFilial,
                                                                                    IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor,
                                                    IdPromotor, IdCargo, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino);

                // Worked case: the business result has Sucesso true and a DataSet with two tables;
                // only Data is copied, so the caller gets that DataSet while Sucesso and Mensagem
                // keep whatever a new Retorno<DataSet> starts with.
                if (retornoResultado.Sucesso)
                {
                    // Mensagem is not copied on this path, so any text the business layer attaches
                    // to a successful result does not reach the caller.
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    // In this branch Data is not copied; the caller sees the business Sucesso and
                    // its Mensagem unchanged, with Data left as a new Retorno<DataSet> starts.
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The caller learns only the fixed message on the next line; the type and text of
                // the exception are not placed in the result.
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico";
            }

            // Reached after success, a business failure or a caught exception alike, so callers
            // must test Sucesso before reading Data.
            return oRetorno;
        }

        /// <summary>
        /// Narrower filter set than the Avaliacao reports: company, user, the arrays IdFilial,
        /// IdPromotor and IdCargo, then the date range, forwarded in that order to the business
        /// method of the same name.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioFechamentoSomatoria(int IdEmpresa, int IdUsuario,
                                  int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // SelectRelatorioFechamento below has the identical parameter list; in the
                // wrapper, only the business method called here tells the two apart.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectRelatorioFechamentoSomatoria(IdEmpresa, IdUsuario,
                                                                                    IdFilial,
                                                    IdPromotor, IdCargo, DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    // Sucesso is copied rather than set to false, so the value the business layer
                    // reports is what the caller receives.
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // This text is the same one SelectRelatorioFechamento uses, so the message alone
                // does not show which of the two threw.
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Fechameto";
            }

            return oRetorno;
        }

        /// <summary>
        /// Shares its signature with SelectRelatorioFechamentoSomatoria; an empty IdFilial,
        /// IdPromotor or IdCargo array is forwarded as is, so how an empty filter is read is
        /// decided in the business layer.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioFechamento(int IdEmpresa, int IdUsuario,
                                  int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // Forward call for the Fechamento report; the arrays are passed by reference, so
                // whatever the business layer does to their contents is visible to the caller's
                // arrays too.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectRelatorioFechamento(IdEmpresa, IdUsuario,
                                                                                    IdFilial,
                                                    IdPromotor, IdCargo, DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Exception path for this report; Data is not assigned here, so it keeps the value
                // it had when the result was created.
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Fechameto";
            }

            return oRetorno;
        }

        /// <summary>
        /// Takes eight int[] filters, from IdDiretoria to IdPromotor, plus the dates; unlike the
        /// analytic extraction it has no IdCargo, IdBandeira, IdRede or IdCliente.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaSinteticoPreco(int IdEmpresa, int IdUsuario,
                                  int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
                                  int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // DataInicio and DataTermino are not compared here; a start later than the end
                // reaches the business layer unchanged, and any rejection would come back as a
                // business failure in the else branch.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoPesquisaSinteticoPreco(IdEmpresa, IdUsuario,
                                                                                    IdDiretoria, IdRegional, IdFilial,
                                                                                    IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor,
                                                    IdPromotor, DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Fixed text naming the Sintetico Preco report, so an exception here is
                // distinguishable by message from the Ruptura and Share de Gôndola variants below.
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Sintético Preço";
            }

            return oRetorno;
        }

        /// <summary>
        /// Same eight arrays and date range as SelectAvaliacaoPesquisaSinteticoPreco; the business
        /// method and the exception text are what differ.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaSinteticoRuptura(int IdEmpresa, int IdUsuario,
                                  int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
                                  int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // Argument order mirrors the signature one to one, so inserting a new filter means
                // adding it at the same position in both the parameter list and this call.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoPesquisaSinteticoRuptura(IdEmpresa, IdUsuario,
                                                                                    IdDiretoria, IdRegional, IdFilial,
                                                                                    IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor,
                                                    IdPromotor, DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    // A failed business result with a null Mensagem would pass that null on, since
                    // nothing here replaces an absent message.
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Sintético Ruptura";
            }

            return oRetorno;
        }

        /// <summary>
        /// Third Sintetico variant with the same parameters; the three could share one helper, but
        /// each currently forwards independently, so a change to one does not affect the others.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaSinteticoShareGondola(int IdEmpresa, int IdUsuario,
                                  int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
                                  int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // Calls the Share Gondola business method; the returned DataSet is passed on
                // whole, with no table or column selection in this layer.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoPesquisaSinteticoShareGondola(IdEmpresa, IdUsuario,
                                                                                    IdDiretoria, IdRegional, IdFilial,
                                                                                    IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor,
                                                    IdPromotor, DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                // The only message in this class that names Share de Gôndola, which identifies
                // this method when an exception is reported.
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Sintético Share de Gôndola";
            }

            return oRetorno;
        }

        /// <summary>
        /// Keyed by a single IdAvaliacao with IdUsuario, with no filter arrays and no date range.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaFormulario(int IdAvaliacao, int IdUsuario)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // Both ints are plain values forwarded in order; passing IdUsuario where
                // IdAvaliacao is expected would compile and silently query the wrong record.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoPesquisaFormulario(IdAvaliacao, IdUsuario);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                // This exception text is shared with the analytic extraction and the questionario
                // methods, so it does not identify which of them failed.
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico";
            }

            return oRetorno;
        }

        /// <summary>
        /// Adds IdEmpresa after IdAvaliacao and IdUsuario; with three ints of one type, position is
        /// the only thing keeping them apart.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItem(int IdAvaliacao, int IdUsuario, int IdEmpresa)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // Forwarded unchanged to the business method of the same name; a zero or negative
                // id is not rejected here.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoPesquisaQuestionarioItem(IdAvaliacao, IdUsuario, IdEmpresa);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico";
            }

            return oRetorno;
        }

        /// <summary>
        /// Same three ids as SelectAvaliacaoPesquisaQuestionarioItem with an IdCargo array appended
        /// last.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemProduto(int IdAvaliacao, int IdUsuario, int IdEmpresa, int[] IdCargo)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // IdCargo is handed on without a null check, so a null array reaches the business
                // call as null.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoPesquisaQuestionarioItemProduto(IdAvaliacao, IdUsuario, IdEmpresa, IdCargo);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico";
            }

            return oRetorno;
        }

        /// <summary>
        /// Identical parameter list to SelectAvaliacaoPesquisaQuestionarioItemProduto; only the
        /// business method called differs.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemQuestionario(int IdAvaliacao, int IdUsuario, int IdEmpresa, int[] IdCargo)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // The argument list is wrapped over two lines but keeps the signature's order:
                // IdAvaliacao, IdUsuario, IdEmpresa, IdCargo.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoPesquisaQuestionarioItemQuestionario(IdAvaliacao,
                                                                            IdUsuario, IdEmpresa, IdCargo);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico";
            }

            return oRetorno;
        }

        /// <summary>
        /// Export variant with the full filter set; here IdCliente is the third parameter, whereas
        /// in SelectAvaliacaoPesquisaAnaliticoExtracao it comes after IdRede.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemProdutoExportar(int IdEmpresa, int IdUsuario, int[] IdCliente,
                                 int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                 int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
                                 int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // caminhoImagemAvaliacao is not a parameter but a member of this partial class,
                // sent as the seventeenth argument; its value at the moment of the call is what
                // the business layer receives.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoPesquisaQuestionarioItemProdutoExportar(IdEmpresa, IdUsuario, IdCliente,
                                                                                    IdDiretoria, IdRegional, IdFilial, IdDiretor,
                                                                                    IdGerenteRegional, IdGerenteFilial,
                                                                                    IdSupervisor, IdPromotor, IdCargo, IdBandeira,
                                                                                    IdRede, DataInicio, DataTermino, caminhoImagemAvaliacao);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }

            }
            catch (Exception ex)
            {
                // Exceptions raised while the business layer builds the export, including any
                // involving caminhoImagemAvaliacao, end here with the shared analytic message.
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico";
            }

            return oRetorno;
        }

        /// <summary>
        /// Same sixteen parameters in the same order as
        /// SelectAvaliacaoPesquisaQuestionarioItemProdutoExportar, forwarded to the Questionario
        /// export instead of the Produto export.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemQuestionarioExportar(int IdEmpresa, int IdUsuario, int[] IdCliente,
                                  int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
                                  int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // Also appends caminhoImagemAvaliacao, making these two export methods the only
                // ones here that read state from the class rather than just their parameters.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoPesquisaQuestionarioItemQuestionarioExportar(IdEmpresa, IdUsuario, IdCliente,
                                                                                    IdDiretoria, IdRegional, IdFilial, IdDiretor,
                                                                                    IdGerenteRegional, IdGerenteFilial,
                                                                                    IdSupervisor, IdPromotor, IdCargo, IdBandeira,
                                                                                    IdRede, DataInicio, DataTermino, caminhoImagemAvaliacao);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico";
            }

            return oRetorno;
        }

        /// <summary>
        /// IdCargo comes first here, and IdCliente, IdRede and IdBandeira follow IdPromotor in that
        /// order; the forward call keeps this order, so callers must match it rather than the order
        /// of the other methods.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaPDV(int[] IdCargo, int IdEmpresa, int IdUsuario,
                                  int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
                                  int[] IdPromotor, int[] IdCliente, int[] IdRede, int[] IdBandeira, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // Sixteen arguments passed in signature order to the PDV business method.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoPesquisaPDV(IdCargo, IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial,
                                                                                    IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor,
                                                    IdPromotor, IdCliente, IdRede, IdBandeira, DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                // The PDV message is also used by SelectPesquisaCheckInCheckOutGeral, so the text
                // alone does not tell these two apart.
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa PDV";
            }

            return oRetorno;
        }

        /// <summary>
        /// Same eight arrays and date range as the Sintetico reports, routed to the general
        /// Check-In Check-Out business query.
        /// </summary>
        public Retorno<DataSet> SelectPesquisaCheckInCheckOutGeral(int IdEmpresa, int IdUsuario,
                                  int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
                                  int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // IdEmpresa and IdUsuario lead the list here, as in most methods of this class but
                // unlike SelectAvaliacaoPesquisaPDV.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectPesquisaCheckInCheckOutGeral(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial,
                                                                                    IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor,
                                                    IdPromotor, DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa PDV";
            }

            return oRetorno;
        }

        /// <summary>
        /// Same parameter set as the other eight-array methods, forwarded to
        /// SelectPesquisaUnificada in the business layer.
        /// </summary>
        public Retorno<DataSet> SelectPesquisaUnificada(int IdEmpresa, int IdUsuario,
                                  int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
                                  int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // The DataSet returned may hold any number of tables; this wrapper passes it on
                // without inspecting them.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectPesquisaUnificada(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial,
                                                                                    IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor,
                                                    IdPromotor, DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Unificada";
            }

            return oRetorno;
        }

        /// <summary>
        /// Eight arrays plus dates, forwarded to the business method SelectPesquisaPreco, which is
        /// separate from the Sintetico Preco query above.
        /// </summary>
        public Retorno<DataSet> SelectPesquisaPreco(int IdEmpresa, int IdUsuario,
                                  int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                  int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
                                  int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // Each call constructs its own RelatorioBusiness, so concurrent requests to this
                // method do not share a business instance through this code.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectPesquisaPreco(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial,
                                                                                    IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor,
                                                    IdPromotor, DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa Preço";
            }

            return oRetorno;
        }

        /// <summary>
        /// Daily Check-In Check-Out counterpart of SelectPesquisaCheckInCheckOutGeral with an
        /// identical parameter list.
        /// </summary>
        public Retorno<DataSet> SelectPesquisaCheckInCheckOutDia(int IdEmpresa, int IdUsuario,
                                                        int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
                                                        int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
                                                        int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectPesquisaCheckInCheckOutDia(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial,
                                                                                    IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor,
                                                    IdPromotor, DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                // This is the only method with its own Check-In Check-Out message; a caller
                // matching on message text must use this exact string.
                oRetorno.Mensagem = "erro ao retornar Relatório Check-In Check-Out!";
            }

            return oRetorno;
        }

        /// <summary>
        /// Uses the short filter set of IdFilial, IdPromotor and IdCargo, like the Fechamento
        /// methods, but reaches the Apontamento Usuario query.
        /// </summary>
        public Retorno<DataSet> SelectApontamentoUsuario(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, int[] IdCargo,
                                                        DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // Forward call; DataInicio and DataTermino are sent with their time parts as
                // given, so any day truncation has to happen elsewhere.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectApontamentoUsuario(IdEmpresa, IdUsuario, IdFilial, 
                                                                                                    IdPromotor, IdCargo, DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Apontamento Usuário";
            }

            return oRetorno;
        }

        /// <summary>
        /// Five arrays here: IdDiretoria, IdRegional, IdFilial, IdPromotor and IdCargo, with no
        /// manager-level filters.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaEstoqueSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo,
                                                        DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // Passed in signature order to the Selsara stock business method.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectRelatorioPesquisaEstoqueSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdCargo,
                                                                                    DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                // The exception text here is the same one SelectApontamentoUsuario uses.
                oRetorno.Mensagem = "Erro ao retornar Relatório Apontamento Usuário";
            }

            return oRetorno;
        }

        /// <summary>
        /// IdUsuarios is an int[] filter separate from the scalar IdUsuario; the names differ by
        /// one letter, so check which is meant when editing the call.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoTransporte(int IdEmpresa, int IdUsuario,
                                                        int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios,
                                                        int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // IdUsuarios sits between IdFilial and IdCargo in both the signature and this
                // call.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectAvaliacaoTransporte(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo,
                                                                                    DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório Transporte";
            }

            return oRetorno;
        }

        /// <summary>
        /// Same five arrays and date range as SelectRelatorioPesquisaEstoqueSelsara, forwarded to
        /// the Preco Moda Selsara query.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaPrecoModaSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo,
                                                        DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectRelatorioPesquisaPrecoModaSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdCargo,
                                                                                    DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                // Its exception text matches SelectApontamentoUsuario and the Selsara stock
                // method, so the message alone does not identify which failed.
                oRetorno.Mensagem = "Erro ao retornar Relatório Apontamento Usuário";
            }

            return oRetorno;
        }

        /// <summary>
        /// Four arrays, IdDiretoria, IdRegional, IdFilial and IdPromotor, plus the date range; no
        /// IdCargo filter.
        /// </summary>
        public Retorno<DataSet> SelectPrecoAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                        DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // Forwarded in order to SelectPrecoAnaliticoSelsara; the wrapper adds nothing to
                // the arguments.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectPrecoAnaliticoSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor,
                                                                                    DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                // Generic message without a report name, also used by the other four-array methods
                // below.
                oRetorno.Mensagem = "Erro ao retornar Relatório";
            }

            return oRetorno;
        }

        /// <summary>
        /// Same four arrays and dates as SelectPrecoAnaliticoSelsara, routed to the Ruptura
        /// analytic query.
        /// </summary>
        public Retorno<DataSet> SelectRupturaAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                        DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectRupturaAnaliticoSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor,
                                                                                    DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório";
            }

            return oRetorno;
        }

        /// <summary>
        /// Same four-array signature again, routed to the Estoque analytic query.
        /// </summary>
        public Retorno<DataSet> SelectEstoqueAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                         DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // As elsewhere, a business failure arrives as Sucesso false rather than as an
                // exception, and takes the else branch instead of the catch.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectEstoqueAnaliticoSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor,
                                                                                    DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception ex)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório";
            }

            return oRetorno;
        }

        /// <summary>
        /// Four-array signature like the Selsara analytic methods, calling SelectSharePontoCrosMPDV
        /// in the business layer.
        /// </summary>
        public Retorno<DataSet> SelectSharePontoCrosMPDV(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                        DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectSharePontoCrosMPDV(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor,
                                                                                    DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório";
            }

            return oRetorno;
        }


        /// <summary>
        /// Last of the four-array methods, forwarding to SelectSinteticoEfetividade with the same
        /// argument order.
        /// </summary>
        public Retorno<DataSet> SelectSinteticoEfetividade(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor,
                                                        DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> oRetorno = new Retorno<DataSet>();

            try
            {
                // The returned DataSet is not copied; the caller receives the same instance the
                // business layer produced.
                Retorno<DataSet> retornoResultado = new RelatorioBusiness().SelectSinteticoEfetividade(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor,
                                                                                    DataInicio, DataTermino);

                if (retornoResultado.Sucesso)
                {
                    oRetorno.Data = retornoResultado.Data;
                }
                else
                {
                    oRetorno.Sucesso = retornoResultado.Sucesso;
                    oRetorno.Mensagem = retornoResultado.Mensagem;
                }
            }
            catch (Exception)
            {
                // Like SelectSharePontoCrosMPDV, this catch has no variable, and any exception
                // yields Sucesso false with the generic message.
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Erro ao retornar Relatório";
            }

            return oRetorno;
        }
        #endregion
    }
}

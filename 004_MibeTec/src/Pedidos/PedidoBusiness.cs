/*
 * Turns order queries and requests into Retorno results: each read wraps one repository call, and
 * any exception becomes Sucesso = false with a Portuguese message, mostly also logged through
 * ErroBusiness. InsertPedido maps a request to an entity and saves it in the caller's context.
 * UpdatePedido moves an order, or one approver's row, between status codes in its own context and
 * then reloads the order; an approval there can spawn a bonus child order through
 * VerificaPedidoBonificado and ProcessoPedido. Other methods check budgets, stock, a minimum value
 * and approval routing. The repository field is the only instance state.
 */
using System.Linq;

namespace MibeTec.Pedidos
{
    /// <summary>
    /// Holds only the repository. Methods that need a SydeRo.Context either open their own in a
    /// using block or use one the caller passes in, and the caller keeps ownership of it.
    /// </summary>
    public class PedidoBusiness : Base.BaseBusiness<QualeMex.Pedidos.PedidoRequisicaoDTO>
    {
        /// <summary>
        /// Created once per instance in the constructor and shared by every method. UpdatePedido
        /// and its approval path create fresh PedidoBusiness instances, so each of those gets its
        /// own repository.
        /// </summary>
        private readonly BelreVik.Pedidos.PedidoRepositorio _pedidoRepositorio;

        public PedidoBusiness()
        {
            _pedidoRepositorio = new BelreVik.Pedidos.PedidoRepositorio();
        }

        /// <summary>
        /// Loads the user's orders. Unlike most readers here, a failure is not logged: it is only
        /// reported through Sucesso and Mensagem, and Data stays unset.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.PedidoDTO>> SelectPedido(int idUsuario)
        {
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.PedidoDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.PedidoDTO>>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectPedido(idUsuario);
            }
            catch (System.Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os pedidos!";
            }
            return retorno;
        }

        /// <summary>
        /// UpdatePedido calls this single-order reader after its context is disposed, to fill the
        /// Data it returns. A failure here leaves that Data unset, while UpdatePedido still returns
        /// its own Sucesso and Mensagem.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Pedidos.PedidoDTO> SelectPedidoPorIdRetorno(int Id)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Pedidos.PedidoDTO> retorno = new ZenraVel.Retornos.Retorno<QualeMex.Pedidos.PedidoDTO>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectPedidoPorIdRetorno(Id);
            }
            catch (System.Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os pedidos!";
            }
            return retorno;
        }

        /// <summary>
        /// IdUsuario is not passed to the repository; it only tags the error log entry, so the
        /// suggestion depends on company and client alone.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.SugestaoPedidoDTO>> SelectSugestaoPedido(int IdEmpresa, int IdUsuario, int IdCliente)
        {
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.SugestaoPedidoDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.SugestaoPedidoDTO>>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectSugestaoPedido(IdEmpresa, IdCliente);
            }
            catch (System.Exception e)
            {
                // The log call runs inside the catch. If it throws, that exception leaves this
                // method instead of being turned into a failed Retorno.
                new Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a sugestão de pedido!";
            }
            return retorno;
        }

        /// <summary>
        /// Returns the repository's DataSet for the user, company and date range with no reshaping
        /// here.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Data.DataSet> SelectPedidoResumido(int idUsuario, int idEmpresa, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<System.Data.DataSet> retorno = new ZenraVel.Retornos.Retorno<System.Data.DataSet>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectPedidoResumido(idUsuario, idEmpresa, DataInicio, DataTermino);
            }
            catch (System.Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os pedidos!";
            }
            return retorno;
        }

        /// <summary>
        /// Same pattern as the summary reader, with an extra NumeroPedido filter handed straight to
        /// the repository. An empty or null number is passed on unchanged.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Data.DataSet> SelectPedidoDetalhado(int idUsuario, int idEmpresa, string NumeroPedido, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<System.Data.DataSet> retorno = new ZenraVel.Retornos.Retorno<System.Data.DataSet>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectPedidoDetalhado(idUsuario, idEmpresa, NumeroPedido, DataInicio, DataTermino);
            }
            catch (System.Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os pedidos!";
            }
            return retorno;
        }

        /// <summary>
        /// Financial statement rows for one user. The user id is both the query key and the id
        /// written with the error log.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.ExtratoFinanceiroDTO>> SelectExtratoFinanceiro(int idUsuario)
        {
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.ExtratoFinanceiroDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.ExtratoFinanceiroDTO>>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectExtratoFinanceiro(idUsuario);
            }
            catch (System.Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o extrato financeiro!";
            }
            return retorno;
        }

        /// <summary>
        /// Takes the same arguments as SelectPedidoResumido; only the repository query differs.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Data.DataSet> SelectPedidoAnalitico(int idUsuario, int idEmpresa, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<System.Data.DataSet> retorno = new ZenraVel.Retornos.Retorno<System.Data.DataSet>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectPedidoAnalitico(idUsuario, idEmpresa, DataInicio, DataTermino);
            }
            catch (System.Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os pedidos!";
            }
            return retorno;
        }

        /// <summary>
        /// No user is known here, so the log entry gets a null user id and the company id is
        /// appended to the message instead. For example, an exception message "Timeout" with
        /// IdEmpresa 12 is logged as "Timeout IdEmpresa: 12".
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.DescontoDTO>> SelectDesconto(int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.DescontoDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.DescontoDTO>>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectDesconto(IdEmpresa);
            }
            catch (System.Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(default(int?), e.StackTrace, e.Message + " IdEmpresa: " + IdEmpresa.ToString());

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os descontos!";
            }
            return retorno;
        }

        /// <summary>
        /// Same logging shape as SelectDesconto: a null user id, with the company id appended to
        /// the exception message.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.StatusPedidoDTO>> SelectStatusPedido(int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.StatusPedidoDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.StatusPedidoDTO>>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectStatusPedido(IdEmpresa);
            }
            catch (System.Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(default(int?), e.StackTrace, e.Message + " IdEmpresa: " + IdEmpresa.ToString());

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os descontos!";
            }
            return retorno;
        }

        /// <summary>
        /// The tab list takes no filter; IdUsuario only identifies, in the log, who hit the error.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.TabsPedidoDTO>> SelectTabsPedido(int IdUsuario)
        {
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.TabsPedidoDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.TabsPedidoDTO>>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectTabsPedido();
            }
            catch (System.Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as tabs pedido!";
            }
            return retorno;
        }

        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.CondicaoPagamentoDTO>> SelectCondicaoPagamento(int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.CondicaoPagamentoDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.CondicaoPagamentoDTO>>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectCondicaoPagamento(IdEmpresa);
            }
            catch (System.Exception e)
            {
                // The separator here is " - IdEmpresa: ", so company 12 logs as "Timeout -
                // IdEmpresa: 12", unlike the other company-keyed readers.
                new Erros.ErroBusiness().IncluirErro(default(int?), e.StackTrace, e.Message + " - IdEmpresa: " + IdEmpresa.ToString());

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as condições de pagamento!";
            }
            return retorno;
        }

        /// <summary>
        /// Both ids go to the repository; the user id also tags the error log.
        /// </summary>
        public ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.ImpostoDTO>> SelectImposto(int IdUsuario, int IdEmpresa)
        {
            ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.ImpostoDTO>> retorno = new ZenraVel.Retornos.Retorno<System.Collections.Generic.List<QualeMex.Pedidos.ImpostoDTO>>();
            try
            {
                retorno.Data = _pedidoRepositorio.SelectImposto(IdUsuario, IdEmpresa);
            }
            catch (System.Exception e)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os impostos!";
            }
            return retorno;
        }

        /// <summary>
        /// The caller owns the context and its lifetime. Save receives the entity built by
        /// InsertEntidade and returns the stored Pedido or null; null is reported with the same
        /// message as an exception.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Pedidos.PedidoDTO> InsertPedido(SydeRo.Context context, QualeMex.Pedidos.PedidoRequisicaoDTO pedido)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Pedidos.PedidoDTO> retorno = new ZenraVel.Retornos.Retorno<QualeMex.Pedidos.PedidoDTO>();
            try
            {
                WellaNix.Pedidos.Pedido p = _pedidoRepositorio.Save(context, InsertEntidade(pedido));

                if (p != null)
                {
                    // The status text comes from parsing the numeric status, as a string, into
                    // EnumTipoStatusPedido and then reading its description. Enum.Parse accepts a
                    // numeric string even when no member has that value, so in that case the
                    // description lookup receives an unnamed enum value.
                    QualeMex.Pedidos.PedidoDTO pedidoDTO = new QualeMex.Pedidos.PedidoDTO() {
                        IdPedido = p.Id,
                        NumeroPedido = p.NumeroPedido,
                        TipoStatusPedido = ZenraVel.Funcoes.Geral.GetDescription((ZenraVel.Enums.EnumTipoStatusPedido)System.Enum.Parse(typeof(ZenraVel.Enums.EnumTipoStatusPedido), p.IdTipoStatusPedido.ToString())),
                        IdTipoStatusPedido = p.IdTipoStatusPedido
                    };

                    retorno.Data = pedidoDTO;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Pedido";
                }
            }
            catch (System.Exception)
            {
                // Catches save errors and errors from the DTO mapping above alike; neither is
                // logged.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Pedido";
            }

            return retorno;
        }

        /// <summary>
        /// Maps the request to a new active entity. The order number, the inclusion time and the
        /// two fixed ids are set here rather than taken from the request.
        /// </summary>
        private WellaNix.Pedidos.Pedido InsertEntidade(QualeMex.Pedidos.PedidoRequisicaoDTO pedido)
        {
            // Read once, so the order number and DataInclusao describe the same instant even if
            // the clock ticks during mapping.
            System.DateTime data = System.DateTime.Now;

            // NumeroPedido is the four-digit year, then month, day, hour, minute and second each
            // padded to two digits, followed by the unpadded user id and client id. User 15 with
            // client 203 ends the number in "15203", so its length varies with the ids. CheckIn
            // and CheckOut strings are read with pt-BR rules, so a slash date is taken day first;
            // the "yyyy-MM-dd HH:mm:ss" strings built by VerificaPedidoBonificado also parse.
            // Converting the DateTime for DataInclusao with a format provider returns it
            // unchanged.
            return new WellaNix.Pedidos.Pedido()
            {
                IdUsuario = pedido.IdUsuario,
                IdCliente = pedido.IdCliente,
                IdEmpresa = pedido.IdEmpresa,
                IdCondicaoPagamento = pedido.IdCondicaoPagamento,
                IdTipoStatusPedido = pedido.IdTipoStatusPedido,
                IdJsonRetorno = 338,
                Observacao = pedido.Observacao,
                NumeroPedido = data.Year.ToString() + data.Month.ToString("00") + data.Day.ToString("00") + data.Hour.ToString("00") + data.Minute.ToString("00") + data.Second.ToString("00") + pedido.IdUsuario.ToString() + pedido.IdCliente.ToString(),
                GUID = pedido.GUID,
                IdTipoStatusIntegracao = 5200,
                LatitudeIn = pedido.LatitudeIn,
                LongitudeIn = pedido.LongitudeIn,
                LatitudeOut = pedido.LatitudeOut,
                LongitudeOut = pedido.LongitudeOut,
                CheckIn = System.Convert.ToDateTime(pedido.CheckIn, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                CheckOut = System.Convert.ToDateTime(pedido.CheckOut, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                BateriaIn = pedido.BateriaIn,
                BateriaOut = pedido.BateriaOut,
                RedeIn = pedido.RedeIn,
                RedeOut = pedido.RedeOut,
                ImeiPrimario = pedido.ImeiPrimario,
                ImeiSecundario = pedido.ImeiSecundario,
                NumeroTelefone = pedido.NumeroTelefone,
                NomeEquipamento = pedido.NomeEquipamento,
                VersaoApp = pedido.VersaoApp,
                VersaoSOAparelho = pedido.VersaoSOAparelho,
                IdTipoStatusLocalizacaoIn = pedido.IdTipoStatusLocalizacaoIn,
                IdTipoStatusLocalizacaoOut = pedido.IdTipoStatusLocalizacaoOut,
                IdDiretoria = pedido.IdDiretoria,
                IdRegional = pedido.IdRegional,
                IdFilial = pedido.IdFilial,
                Ativo = true,
                Bonificacao = pedido.Bonificacao,
                IdPedidoPai = pedido.IdPedidoPai,
                DataInclusao = System.Convert.ToDateTime(data, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }

        /// <summary>
        /// Applies a status change from an approver or the order's owner. Status 4608 writes
        /// straight to the order. Status 4606 first looks for this user's approval row: if one is
        /// found it is deactivated and the order row is not touched; otherwise the order takes the
        /// status and the justification is appended to its notes. Any other status goes to this
        /// user's approval row: 4602 then moves the order once no active row is still at 4603, and
        /// 4601 moves the order at once.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Pedidos.PedidoDTO> UpdatePedido(int IdPedido, int IdUsuario, int IdCargo, int IdTipoStatus, string Justificativa)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Pedidos.PedidoDTO> retorno = new ZenraVel.Retornos.Retorno<QualeMex.Pedidos.PedidoDTO>();
            try
            {
                // Every write happens inside this context and is saved before disposal, so the
                // reload after the block reads committed data through the repository.
                using (SydeRo.Context context = new SydeRo.Context())
                {
                    if (IdTipoStatus == 4608)
                    {
                        WellaNix.Pedidos.Pedido pedido = context.Pedidos.FirstOrDefault(f => f.Id == IdPedido);
                        if (pedido.Id > 0)
                        {
                            pedido.IdTipoStatusPedido = IdTipoStatus;
                            pedido.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                            context.SaveChanges();

                            retorno.Sucesso = true;
                            retorno.Mensagem = "Pedido alterado com sucesso!";
                        }
                    }
                    else if (IdTipoStatus == 4606)
                    {
                        // Looks for the row that ties this order to this particular user;
                        // VerificaPedidoAprovacao inserts one such row for each superior it finds.
                        WellaNix.Pedidos.PedidoAprovacao pedidoAprovacao = context.PedidoAprovacao.FirstOrDefault(w => w.IdPedido == IdPedido && w.IdUsuario == IdUsuario);

                        if (pedidoAprovacao != null)
                        {
                            if (IdTipoStatus == 4606)
                            {
                                pedidoAprovacao.Ativo = false;
                            }

                            pedidoAprovacao.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                            context.SaveChanges();

                            if (IdTipoStatus == 4606)
                            {
                                // Only Mensagem is set on this path; Sucesso keeps whatever value
                                // a new Retorno starts with.
                                retorno.Mensagem = "Pedido cancelado com sucesso!";
                            }
                        }
                        else
                        {
                            // With no approval row for this user, the order row itself takes
                            // status 4606.
                            WellaNix.Pedidos.Pedido pedido = context.Pedidos.FirstOrDefault(f => f.Id == IdPedido);
                            if (pedido.Id > 0)
                            {
                                pedido.IdTipoStatusPedido = IdTipoStatus;
                                // Appends rather than replaces. Notes "Urgente" with justification
                                // "sem verba" become "Urgente - Justificativa cancelamento: sem
                                // verba", and empty notes become "Justificativa cancelamento: sem
                                // verba". A null justification concatenates as an empty string.
                                pedido.Observacao = string.IsNullOrEmpty(pedido.Observacao) ? "Justificativa cancelamento: " + Justificativa : pedido.Observacao + " - Justificativa cancelamento: " + Justificativa;
                                pedido.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                                context.SaveChanges();

                                retorno.Sucesso = true;
                                retorno.Mensagem = "Pedido alterado com sucesso!";
                            }
                        }

                    }
                    else
                    {
                        // Statuses other than 4608 and 4606 act on this user's approval row. If
                        // the user has none, nothing is saved and only the reload below fills the
                        // result.
                        WellaNix.Pedidos.PedidoAprovacao pedidoAprovacao = context.PedidoAprovacao.FirstOrDefault(w => w.IdPedido == IdPedido && w.IdUsuario == IdUsuario);


                        if (pedidoAprovacao != null)
                        {
                            pedidoAprovacao.IdTipoStatusPedido = IdTipoStatus;
                            // An empty justification keeps any text already stored on the row.
                            if (!string.IsNullOrEmpty(Justificativa))
                            {
                                pedidoAprovacao.Justificativa = Justificativa;
                            }
                            pedidoAprovacao.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                            // Saved before the count below so that the query, which runs against
                            // the database, sees this row's new status.
                            context.SaveChanges();

                            if (IdTipoStatus == 4602)
                            {
                                // The order advances only when no active approval row is still at
                                // 4603. With two approvers, the first approval leaves one row at
                                // 4603 and the order unchanged; the second leaves zero, and the
                                // order takes 4602.
                                if (context.PedidoAprovacao.Where(w => w.IdPedido == IdPedido && w.Ativo && w.IdTipoStatusPedido == 4603).Count() == 0)
                                {
                                    WellaNix.Pedidos.Pedido pedido = context.Pedidos.FirstOrDefault(f => f.Id == IdPedido);
                                    if (pedido.Id > 0)
                                    {
                                        pedido.IdTipoStatusPedido = IdTipoStatus;
                                        pedido.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                                        context.SaveChanges();

                                        retorno.Sucesso = true;
                                        retorno.Mensagem = "Pedido alterado com sucesso!";

                                        // Runs on the same context after the order is saved, so
                                        // the bonus child order copies the order's new status. A
                                        // fresh instance is used rather than this one.
                                        new PedidoBusiness().VerificaPedidoBonificado(context, IdPedido);
                                    }
                                    else
                                    {
                                        retorno.Sucesso = false;
                                        retorno.Mensagem = "Erro ao Salvar Pedido";
                                    }
                                }

                                // Assigned after the inner block, so for 4602 this is the text the
                                // caller receives, whether or not the order row itself changed.
                                retorno.Mensagem = "Pedido aprovado com sucesso!";
                            }

                            // Status 4601 on an approval row moves the order at once, without
                            // waiting for the other approvers.
                            if (IdTipoStatus == 4601)
                            {
                                WellaNix.Pedidos.Pedido pedido = context.Pedidos.FirstOrDefault(f => f.Id == IdPedido);
                                if (pedido.Id > 0)
                                {
                                    pedido.IdTipoStatusPedido = IdTipoStatus;
                                    pedido.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                                    context.SaveChanges();

                                    retorno.Sucesso = true;
                                    retorno.Mensagem = "Pedido reprovado com sucesso!";
                                }
                            }

                            if (IdTipoStatus == 4606)
                            {
                                WellaNix.Pedidos.Pedido pedido = context.Pedidos.FirstOrDefault(f => f.Id == IdPedido);
                                if (pedido.Id > 0)
                                {
                                    pedido.IdTipoStatusPedido = IdTipoStatus;
                                    pedido.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                                    context.SaveChanges();

                                    retorno.Sucesso = true;
                                    retorno.Mensagem = "Pedido cancelado com sucesso!";
                                }
                            }

                        }
                    }

                }

                // A separate instance reloads the order as a DTO. If that reload fails, Data is
                // left unset and the Sucesso and Mensagem set above do not change.
                retorno.Data = new PedidoBusiness().SelectPedidoPorIdRetorno(IdPedido).Data;
            }
            catch (System.Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Pedido";
            }

            return retorno;
        }

        /// <summary>
        /// Moves the bonus quantities of an approved order into a new child order. Items with
        /// QuantidadeBonificacao above zero are copied into a request whose lines carry that bonus
        /// as Quantidade; the original lines then lose their bonus, and ProcessoPedido processes
        /// the request. An order with no bonus lines is left untouched.
        /// </summary>
        public void VerificaPedidoBonificado(SydeRo.Context context, int IdPedido)
        {
            // Materialised first, so the copy and the later edits work on the same tracked item
            // objects.
            System.Collections.Generic.List<WellaNix.Pedidos.PedidoItem> pedidoItem = context.PedidoItems.Where(w => w.IdPedido == IdPedido && w.QuantidadeBonificacao > 0).ToList();
            if (pedidoItem.Count() > 0)
            {
                QualeMex.Pedidos.PedidoRequisicaoDTO pedidoRequisicao = new QualeMex.Pedidos.PedidoRequisicaoDTO();
                WellaNix.Pedidos.Pedido pedido = context.Pedidos.FirstOrDefault(w => w.Id == IdPedido);

                // The child gets a fresh GUID, Bonificacao = true and the parent's id in
                // IdPedidoPai, and copies every other field from the parent, including its status.
                // Check-in and check-out become "yyyy-MM-dd HH:mm:ss" strings, the form the
                // request type carries.
                pedidoRequisicao = new QualeMex.Pedidos.PedidoRequisicaoDTO()
                {
                    GUID = System.Guid.NewGuid().ToString(),
                    IdUsuario = pedido.IdUsuario,
                    IdCliente = pedido.IdCliente,
                    IdEmpresa = pedido.IdEmpresa,
                    IdCondicaoPagamento = pedido.IdCondicaoPagamento,
                    IdTipoStatusPedido = pedido.IdTipoStatusPedido,
                    IdJsonRetorno = pedido.IdJsonRetorno,
                    Observacao = pedido.Observacao,
                    LatitudeIn = pedido.LatitudeIn,
                    LongitudeIn = pedido.LongitudeIn,
                    LatitudeOut = pedido.LatitudeOut,
                    LongitudeOut = pedido.LongitudeOut,
                    CheckIn = pedido.CheckIn.ToString("yyyy-MM-dd HH:mm:ss"),
                    CheckOut = pedido.CheckOut.ToString("yyyy-MM-dd HH:mm:ss"),
                    BateriaIn = pedido.BateriaIn,
                    BateriaOut = pedido.BateriaOut,
                    RedeIn = pedido.RedeIn,
                    RedeOut = pedido.RedeOut,
                    ImeiPrimario = pedido.ImeiPrimario,
                    ImeiSecundario = pedido.ImeiSecundario,
                    NumeroTelefone = pedido.NumeroTelefone,
                    NomeEquipamento = pedido.NomeEquipamento,
                    VersaoApp = pedido.VersaoApp,
                    VersaoSOAparelho = pedido.VersaoSOAparelho,
                    IdTipoStatusLocalizacaoIn = pedido.IdTipoStatusLocalizacaoIn,
                    IdTipoStatusLocalizacaoOut = pedido.IdTipoStatusLocalizacaoOut,
                    IdDiretoria = pedido.IdDiretoria,
                    IdRegional = pedido.IdRegional,
                    IdFilial = pedido.IdFilial,
                    Bonificacao = true,
                    IdPedidoPai = IdPedido,
                    ListaPedidoItemRequisicao = new System.Collections.Generic.List<QualeMex.Pedidos.PedidoItemRequisicaoDTO>()
                };

                // Built before the loop below changes the items, because that loop resets
                // QuantidadeBonificacao. An item ordered as 10 with 2 bonus yields a child line of
                // 2 at the parent's prices, with no bonus of its own.
                foreach (var item in pedidoItem)
                {
                    QualeMex.Pedidos.PedidoItemRequisicaoDTO PedidoItemRequisicaoDTO = new QualeMex.Pedidos.PedidoItemRequisicaoDTO()
                    {
                        IdProduto = item.IdProduto,
                        IdProdutoPreco = item.IdProdutoPreco,
                        Valor = item.Valor,
                        ValorComDesconto = item.ValorComDesconto,
                        ValorComAcrescimo = item.ValorComAcrescimo,
                        Quantidade = item.QuantidadeBonificacao,
                        QuantidadeBonificacao = 0
                    };

                    pedidoRequisicao.ListaPedidoItemRequisicao.Add(PedidoItemRequisicaoDTO);
                }

                // Items with a paid quantity keep it and drop their bonus. Items that were bonus
                // only (Quantidade 0 with, say, 3 bonus) are deactivated, because all their
                // quantity moved to the child.
                foreach (var item in pedidoItem)
                {
                    if (item.Quantidade > 0)
                    {
                        item.QuantidadeBonificacao = 0;
                        item.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        // Saved per item, so an exception part way through leaves earlier items
                        // already changed, and the child request is not processed.
                        context.SaveChanges();
                    }
                    else
                    {
                        item.Ativo = false;
                        item.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        context.SaveChanges();
                    }
                }

                // Processing starts only after every parent item has been saved with its bonus
                // cleared or deactivated.
                new ProcessoPedido(pedidoRequisicao).Processar();
            }
        }

        /// <summary>
        /// Checks a draft order's bonus and note-discount lines before it is saved. It returns at
        /// the first failing rule with Sucesso = false and a message; when all rules pass, the
        /// result is a new Retorno with nothing set on it. listaProdutosSemEStoque comes from the
        /// caller's stock check.
        /// </summary>
        public ZenraVel.Retornos.Retorno SelectVerificaProdutoBonificacao(System.Collections.Generic.List<QualeMex.Pedidos.VerificaProdutoBonificacaoItemDTO> listaVerificaProdutoBonificacao, int IdEmpresa, int IdUsuario, System.Collections.Generic.List<QualeMex.Produtos.ProdutoDTO> listaProdutosSemEStoque)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();
            try
            {

                int QuantidadeProduto = listaVerificaProdutoBonificacao.Sum(s => s.Quantidade);
                int QuantidadeBonificacao = listaVerificaProdutoBonificacao.Sum(s => s.QuantidadeBonificacao);
                // Discount given in the note. For lines whose suggested price is above zero and
                // below the list price, it is list value minus suggested value. A line at price
                // 10, suggested 8, quantity 5 adds 50 - 40 = 10; lines with no suggested price, or
                // one at or above the list price, add nothing.
                decimal totalProdutoPrecoSugerido = listaVerificaProdutoBonificacao.Where(w => w.PrecoSugerido > 0 && w.PrecoSugerido < w.PrecoProduto).Sum(s => s.PrecoProduto * s.Quantidade) - listaVerificaProdutoBonificacao.Where(w => w.PrecoSugerido > 0 && w.PrecoSugerido < w.PrecoProduto).Sum(s => s.PrecoSugerido * s.Quantidade);
                // Bonus value at list price: price 10 with 3 bonus units adds 30.
                decimal totalProdutoBonificacao = listaVerificaProdutoBonificacao.Sum(s => s.PrecoProduto * s.QuantidadeBonificacao);
                // Stays 0 when the company has no active rule, which makes any bonus quantity fail
                // the cap check at the end.
                decimal totalMax = 0;

                // Bonus and note discount cannot both appear in one order.
                if ((QuantidadeBonificacao > 0 && totalProdutoPrecoSugerido > 0))
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Somente é permitido bonificar ou dar desconto em nota no mesmo pedido";
                    return retorno;
                }

                // Either benefit requires every product to be in stock; the names of the products
                // without stock are listed in the message.
                if (QuantidadeBonificacao > 0 || totalProdutoPrecoSugerido > 0)
                {
                    if (listaProdutosSemEStoque.Count > 0)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Não é possível bonificar ou dar desconto em nota com produtos sem estoque. O(s) produto(s): " + string.Join(", ", listaProdutosSemEStoque.Select(s => s.Nome)) + " estão sem estoque";
                        return retorno;
                    }
                }

                using (SydeRo.Context context = new SydeRo.Context())
                {
                    decimal verbaPedido = 0;
                    decimal verbaTabloide = 0;
                    // Active rule of type 2261 for this company. Its Maximo is the number of
                    // ordered units per allowed bonus unit.
                    WellaNix.Global.Regra regra = context.Regra.FirstOrDefault(w => w.IdTipoRegra == 2261 && w.IdEmpresa == IdEmpresa && w.Ativo);

                    if (regra != null)
                    {
                        // Example: 25 units with Maximo 10 give Floor(2.5) = 2 bonus units
                        // allowed. A Maximo of 0 throws DivideByZeroException, which ends in the
                        // catch below.
                        totalMax = System.Math.Floor(System.Convert.ToDecimal(QuantidadeProduto) / System.Convert.ToDecimal(regra.Maximo));
                    }

                    // Budget rows for the user and company, tagged by IdTipoVerba; only the first
                    // row of each of two types is read below.
                    System.Collections.Generic.List<QualeMex.Pedidos.SelectVerbaDisponivelDTO> selectVerbaDisponivel = _pedidoRepositorio.SelectVerbaDisponivel(IdUsuario, IdEmpresa);

                    // With no budget rows, any bonus or note discount fails at once with a
                    // zero-balance message.
                    if (selectVerbaDisponivel.Count == 0)
                    {
                        if (totalProdutoBonificacao > 0 || totalProdutoPrecoSugerido > 0)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Verba insuficiente! Sua verba disponível é: R$ 0,00";
                            return retorno;
                        }
                    }

                    // As the comparisons below use them, type 10400 funds bonus value and type
                    // 10401 funds note discounts. A missing type leaves its budget at 0.
                    if (selectVerbaDisponivel.Where(w => w.IdTipoVerba == 10400).Count() > 0)
                        verbaPedido = selectVerbaDisponivel.First(w => w.IdTipoVerba == 10400).Valor;

                    if (selectVerbaDisponivel.Where(w => w.IdTipoVerba == 10401).Count() > 0)
                        verbaTabloide = selectVerbaDisponivel.First(w => w.IdTipoVerba == 10401).Valor;

                    // Negative balances count as zero, so the messages below never show a negative
                    // amount.
                    if (verbaPedido < decimal.Zero)
                        verbaPedido = 0;

                    if (verbaTabloide < decimal.Zero)
                        verbaTabloide = 0;

                    // Example: bonus worth 30 against a budget of 25 fails. A bonus quantity of 0
                    // skips this check.
                    if (verbaPedido < totalProdutoBonificacao && QuantidadeBonificacao > 0)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Verba insuficiente! Sua verba disponível é: R$ " + verbaPedido.ToString();
                        return retorno;
                    }

                    // This failure does not return, so the cap check below still runs and, if it
                    // also fails, its message replaces this one.
                    if (totalProdutoPrecoSugerido > 0)
                    {
                        if (totalProdutoPrecoSugerido > verbaTabloide)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Verba insuficiente! Sua verba disponível é: R$ " + verbaTabloide.ToString();
                        }
                    }
                }

                // With totalMax 2, a bonus quantity of 3 fails with a message naming 2 boxes,
                // while 2 passes.
                if (QuantidadeBonificacao > 0 && QuantidadeBonificacao > totalMax)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Somente é permitido bonificar " + System.Convert.ToInt32(totalMax).ToString() + " caixa, verifique no pedido os itens bonificados";
                    return retorno;
                }
            }
            catch (System.Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os impostos!";
            }

            return retorno;
        }

        /// <summary>
        /// Checks stock for each line through the Brasabex integration, enforces a 300 minimum on
        /// the in-stock value of non-bonus orders, then splits the request. Out-of-stock lines go
        /// to pedidoRequisicaoEmCarteira with status 4608 and the rest to
        /// pedidoRequisicaoComEstoque with 4600, each under a new GUID. With everything in stock,
        /// the original request becomes the in-stock one. The caller's retorno is returned, altered
        /// only on failure; when the minimum fails, both out values stay null.
        /// </summary>
        public ZenraVel.Retornos.Retorno VerificaPedidoCyvilia(SydeRo.Context context,
            QualeMex.Pedidos.PedidoRequisicaoDTO pedidoRequisicao,
            string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2,
            string Cyvilia_api_key, ZenraVel.Retornos.Retorno retorno,
            out QualeMex.Pedidos.PedidoRequisicaoDTO pedidoRequisicaoComEstoque,
            out QualeMex.Pedidos.PedidoRequisicaoDTO pedidoRequisicaoEmCarteira)
        {
            System.Collections.Generic.List<QualeMex.Produtos.ProdutoDTO> listaProdutosSemEStoque = new System.Collections.Generic.List<QualeMex.Produtos.ProdutoDTO>();

            pedidoRequisicaoComEstoque = null;
            pedidoRequisicaoEmCarteira = null;

            foreach (var item in pedidoRequisicao.ListaPedidoItemRequisicao)
            {
                // A new integration object is made for each line. The shared list passed in is
                // what every later step treats as the out-of-stock products.
                MibeTec.Integracao.Brasabex.IntegracaoBusiness integracaoBusiness = new MibeTec.Integracao.Brasabex.IntegracaoBusiness();
                integracaoBusiness.VerificaEstoqueProdutosInsertUpdate(item.IdProduto, item.Quantidade, URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyvilia2, Cyvilia_api_key, listaProdutosSemEStoque);
            }

            // The message is rewritten only when the caller's retorno already reports failure.
            if (!retorno.Sucesso && listaProdutosSemEStoque.Count > 0)
            {
                retorno.Mensagem = "Não é possível enviar o pedido, o(s) produto(s): " + string.Join(", ", listaProdutosSemEStoque) + " estão sem estoque";
            }

            if (!pedidoRequisicao.Bonificacao)
            {
                // Example: lines of 2 × 100 in stock and 5 × 50 out of stock count only 200, which
                // is below 300 and stops the order. Bonus orders skip this minimum.
                System.Collections.Generic.List<QualeMex.Pedidos.PedidoItemRequisicaoDTO> pedidoComEstoque = pedidoRequisicao.ListaPedidoItemRequisicao.Where(w => !listaProdutosSemEStoque.Select(s => s.Id).Contains(w.IdProduto)).ToList();
                if (pedidoRequisicao.ListaPedidoItemRequisicao.Where(w => pedidoComEstoque.Select(s => s.IdProduto).Contains(w.IdProduto)).Sum(s => s.Quantidade * s.Valor) < 300)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Não é possível enviar o pedido com valor total inferior a R$ 300,00";
                    return retorno;
                }
            }

            if (listaProdutosSemEStoque.Count() > 0)
            {
                // Same reference as the request, not a copy.
                QualeMex.Pedidos.PedidoRequisicaoDTO pedido = pedidoRequisicao;

                // PreencheDTO gives each half its own GUID, but both share the original item list
                // until the assignments below replace it.
                pedidoRequisicaoEmCarteira = PreencheDTO(pedido);
                pedidoRequisicaoComEstoque = PreencheDTO(pedido);

                System.Collections.Generic.List<QualeMex.Pedidos.PedidoItemRequisicaoDTO> listaProdutosSemEstoque = pedidoRequisicao.ListaPedidoItemRequisicao.Where(w => listaProdutosSemEStoque.Select(s => s.Id).Contains(w.IdProduto)).ToList();

                pedidoRequisicaoEmCarteira.IdTipoStatusPedido = 4608;
                pedidoRequisicaoEmCarteira.ListaPedidoItemRequisicao = listaProdutosSemEstoque;
                foreach (var item in pedidoRequisicaoEmCarteira.ListaPedidoItemRequisicao)
                {
                    // The line objects are shared with the original request, so stamping this
                    // half's GUID on them also changes the lines the caller still holds.
                    item.GUID = pedidoRequisicaoEmCarteira.GUID;
                }

                pedidoRequisicaoComEstoque.IdTipoStatusPedido = 4600;
                System.Collections.Generic.List<QualeMex.Pedidos.PedidoItemRequisicaoDTO> listaProdutosComEstoque = pedidoRequisicao.ListaPedidoItemRequisicao.Where(w => !listaProdutosSemEStoque.Select(s => s.Id).Contains(w.IdProduto)).ToList();
                pedidoRequisicaoComEstoque.ListaPedidoItemRequisicao = listaProdutosComEstoque;
                foreach (var item in pedidoRequisicaoComEstoque.ListaPedidoItemRequisicao)
                {
                    item.GUID = pedidoRequisicaoComEstoque.GUID;
                }
            }
            else
            {
                // No split: the caller's own request object is returned, and its status is set to
                // 4600 in place.
                pedidoRequisicaoComEstoque = pedidoRequisicao;
                pedidoRequisicaoComEstoque.IdTipoStatusPedido = 4600;
            }

            return retorno;
        }

        /// <summary>
        /// Passes straight through to the repository; exceptions are not caught here.
        /// </summary>
        public bool VerificaClienteInadimplente(int IdEmpresa, int IdCliente, int IdCondicaoPagamento)
        {
            return _pedidoRepositorio.VerificaClienteInadimplente(IdEmpresa, IdCliente, IdCondicaoPagamento);
        }

        /// <summary>
        /// Shallow copy with a new GUID: the three lists are the same list objects as the source's,
        /// so adding to one adds to both. Id is not among the copied fields.
        /// </summary>
        public QualeMex.Pedidos.PedidoRequisicaoDTO PreencheDTO(QualeMex.Pedidos.PedidoRequisicaoDTO pedido)
        {
            return new QualeMex.Pedidos.PedidoRequisicaoDTO()
            {
                IdUsuario = pedido.IdUsuario,
                IdCliente = pedido.IdCliente,
                IdEmpresa = pedido.IdEmpresa,
                IdCondicaoPagamento = pedido.IdCondicaoPagamento,
                IdTipoStatusPedido = pedido.IdTipoStatusPedido,
                IdJsonRetorno = pedido.IdJsonRetorno,
                Observacao = pedido.Observacao,
                GUID = System.Guid.NewGuid().ToString(),
                LatitudeIn = pedido.LatitudeIn,
                LongitudeIn = pedido.LongitudeIn,
                LatitudeOut = pedido.LatitudeOut,
                LongitudeOut = pedido.LongitudeOut,
                CheckIn = pedido.CheckIn,
                CheckOut = pedido.CheckOut,
                BateriaIn = pedido.BateriaIn,
                BateriaOut = pedido.BateriaOut,
                RedeIn = pedido.RedeIn,
                RedeOut = pedido.RedeOut,
                ImeiPrimario = pedido.ImeiPrimario,
                ImeiSecundario = pedido.ImeiSecundario,
                NumeroTelefone = pedido.NumeroTelefone,
                NomeEquipamento = pedido.NomeEquipamento,
                VersaoApp = pedido.VersaoApp,
                VersaoSOAparelho = pedido.VersaoSOAparelho,
                IdTipoStatusLocalizacaoIn = pedido.IdTipoStatusLocalizacaoIn,
                IdTipoStatusLocalizacaoOut = pedido.IdTipoStatusLocalizacaoOut,
                IdDiretoria = pedido.IdDiretoria,
                IdRegional = pedido.IdRegional,
                IdFilial = pedido.IdFilial,
                Bonificacao = pedido.Bonificacao,
                IdPedidoPai = pedido.IdPedidoPai,
                ListaPedidoItemRequisicao = pedido.ListaPedidoItemRequisicao,
                ListaPedidoEstoqueRequisicao = pedido.ListaPedidoEstoqueRequisicao,
                ListaPedidoAprovacao = pedido.ListaPedidoAprovacao
            };
        }

        /// <summary>
        /// Decides whether an order already stored under pedidoRequisicao.Id needs approval,
        /// skipping orders at 4608. The status becomes 4603, with one approval row for the user's
        /// direct superior, when a non-bonus order has bonus lines, the repository says the payment
        /// condition cannot be billed for this client, or the whole-number discount is 1 to 4
        /// percent. Payment conditions 7, 17 or 18, or a discount of 5 percent or more, also give
        /// 4603, with rows for the superior and that superior's own superior. Otherwise the status
        /// is kept; in either case it is written to the order.
        /// </summary>
        public void VerificaPedidoAprovacao(SydeRo.Context context, QualeMex.Pedidos.PedidoRequisicaoDTO pedidoRequisicao)
        {
            bool ItemBonificado = false;
            if (!pedidoRequisicao.Bonificacao)
            {
                ItemBonificado = pedidoRequisicao.ListaPedidoItemRequisicao.Sum(w => w.QuantidadeBonificacao) > 0;
            }

            if (pedidoRequisicao.IdTipoStatusPedido != 4608)
            {
                // First active hierarchy row that has a superior. If there is none, the status
                // still changes but no approval row is created.
                WellaNix.Usuarios.UsuarioHierarquia usuarioSuperior = context.UsuarioHierarquias.FirstOrDefault(w => w.IdUsuario == pedidoRequisicao.IdUsuario && w.IdSuperior != null && w.Ativo);
                bool PodeFaturar = _pedidoRepositorio.VerificaCondicaoPagamentoCliente(pedidoRequisicao.IdEmpresa, pedidoRequisicao.IdCliente, pedidoRequisicao.IdCondicaoPagamento);
                decimal ValorTotal = pedidoRequisicao.ListaPedidoItemRequisicao.Sum(w => w.Valor);
                decimal ValorTotalAuxiliar = pedidoRequisicao.ListaPedidoItemRequisicao.Sum(w => w.ValorComDesconto);
                // Whole-percent discount computed from summed unit values, without quantities.
                // Valor 200 against ValorComDesconto 190 gives 5 and takes the second branch; 197
                // gives 1.5, cut to 1, which takes the first branch; 199 gives 0.5, cut to 0,
                // which takes neither. A ValorTotal of 0 throws DivideByZeroException to the
                // caller, since this method has no catch.
                decimal ValorDesconto = ((ValorTotal - ValorTotalAuxiliar) / ValorTotal) * 100;

                if (ItemBonificado || PodeFaturar == false || (((int)ValorDesconto < 5) && ((int)ValorDesconto >= 1)))
                {
                    pedidoRequisicao.IdTipoStatusPedido = 4603;
                    if (usuarioSuperior != null)
                    {
                        // IdSuperior.Value cannot throw here, because the query required
                        // IdSuperior != null.
                        new PedidoAprovacaoBusiness().InsertPedidoAprovacao(pedidoRequisicao.Id, usuarioSuperior.IdSuperior.Value, 4603, null);
                    }
                }
                else if (pedidoRequisicao.IdCondicaoPagamento == 7 || pedidoRequisicao.IdCondicaoPagamento == 17 || pedidoRequisicao.IdCondicaoPagamento == 18 || (int)ValorDesconto >= 5)
                {
                    pedidoRequisicao.IdTipoStatusPedido = 4603;
                    if (usuarioSuperior != null)
                    {
                        new PedidoAprovacaoBusiness().InsertPedidoAprovacao(pedidoRequisicao.Id, usuarioSuperior.IdSuperior.Value, 4603, null);

                        // Second level: the superior's own active superior, found by the same
                        // rule.
                        WellaNix.Usuarios.UsuarioHierarquia usuarioSuperiorNivel2 = context.UsuarioHierarquias.FirstOrDefault(w => w.IdUsuario == usuarioSuperior.IdSuperior && w.IdSuperior != null && w.Ativo);

                        if (usuarioSuperiorNivel2 != null)
                        {
                            new PedidoAprovacaoBusiness().InsertPedidoAprovacao(pedidoRequisicao.Id, usuarioSuperiorNivel2.IdSuperior.Value, 4603, null);
                        }
                    }
                }


                // The status is written back even when neither branch changed it; if no order row
                // exists, nothing is saved.
                WellaNix.Pedidos.Pedido pedido = context.Pedidos.FirstOrDefault(f => f.Id == pedidoRequisicao.Id);
                if (pedido != null)
                {
                    pedido.IdTipoStatusPedido = pedidoRequisicao.IdTipoStatusPedido;

                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Update-request counterpart of the method above, with three differences: it never skips
        /// on status 4608, it counts bonus lines without checking Bonificacao, and its second
        /// branch uses the order value instead of payment conditions.
        /// </summary>
        public void VerificaPedidoAprovacao(SydeRo.Context context, QualeMex.Pedidos.PedidoUpdateRequisicaoDTO pedidoRequisicao)
        {
            WellaNix.Usuarios.UsuarioHierarquia usuarioSuperior = context.UsuarioHierarquias.FirstOrDefault(w => w.IdUsuario == pedidoRequisicao.IdUsuario && w.IdSuperior != null && w.Ativo);
            bool PodeFaturar = _pedidoRepositorio.VerificaCondicaoPagamentoCliente(pedidoRequisicao.IdEmpresa, pedidoRequisicao.IdCliente, pedidoRequisicao.IdCondicaoPagamento);
            decimal ValorTotal = pedidoRequisicao.ListaPedidoItemRequisicao.Sum(w => w.Valor);
            decimal ValorTotalAuxiliar = pedidoRequisicao.ListaPedidoItemRequisicao.Sum(w => w.ValorComDesconto);
            decimal ValorDesconto = ((ValorTotal - ValorTotalAuxiliar) / ValorTotal) * 100;

            if (pedidoRequisicao.ListaPedidoItemRequisicao.Sum(w => w.QuantidadeBonificacao) > 0 || PodeFaturar == false || (((int)ValorDesconto < 5) && ((int)ValorDesconto >= 1)))
            {
                pedidoRequisicao.IdTipoStatusPedido = 4603;
                if (usuarioSuperior != null)
                {
                    new PedidoAprovacaoBusiness().InsertPedidoAprovacao(pedidoRequisicao.Id, usuarioSuperior.IdSuperior.Value, 4603, null);
                }
            }
            else if (pedidoRequisicao.ListaPedidoItemRequisicao.Sum(s => s.Quantidade * s.Valor) >= 300 && pedidoRequisicao.ListaPedidoItemRequisicao.Sum(s => s.Quantidade * s.Valor) <= 500 || (int)ValorDesconto >= 5)
            {
                // Reached when Quantidade × Valor summed over the lines is from 300 to 500
                // inclusive, or when the discount is 5 percent or more. Because && binds before
                // ||, a 450 order qualifies, while a 600 order qualifies only with such a
                // discount.
                pedidoRequisicao.IdTipoStatusPedido = 4603;
                if (usuarioSuperior != null)
                {
                    new PedidoAprovacaoBusiness().InsertPedidoAprovacao(pedidoRequisicao.Id, usuarioSuperior.IdSuperior.Value, 4603, null);

                    WellaNix.Usuarios.UsuarioHierarquia usuarioSuperiorNivel2 = context.UsuarioHierarquias.FirstOrDefault(w => w.IdUsuario == usuarioSuperior.IdSuperior && w.IdSuperior != null && w.Ativo);

                    if (usuarioSuperiorNivel2 != null)
                    {
                        new PedidoAprovacaoBusiness().InsertPedidoAprovacao(pedidoRequisicao.Id, usuarioSuperiorNivel2.IdSuperior.Value, 4603, null);
                    }
                }
            }

            // As above, the possibly unchanged status is written to the order row, and a missing
            // row means nothing is saved.
            WellaNix.Pedidos.Pedido pedido = context.Pedidos.FirstOrDefault(f => f.Id == pedidoRequisicao.Id);
            if (pedido != null)
            {
                pedido.IdTipoStatusPedido = pedidoRequisicao.IdTipoStatusPedido;

                context.SaveChanges();
            }
        }

        /// <summary>
        /// Sets the order's Ativo flag. Sucesso is set to true only after the save, and failures
        /// are reported without logging.
        /// </summary>
        public ZenraVel.Retornos.Retorno UpdateStatusPedido(int IdPedido, bool status)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();
            try
            {
                using (SydeRo.Context context = new SydeRo.Context())
                {
                    WellaNix.Pedidos.Pedido pedido = context.Pedidos.FirstOrDefault(f => f.Id == IdPedido);
                    if (pedido.Id > 0)
                    {
                        pedido.Ativo = status;
                        pedido.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        context.SaveChanges();

                        retorno.Sucesso = true;
                    }
                }
            }
            catch (System.Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Pedido";
            }
            return retorno;
        }


    }
}

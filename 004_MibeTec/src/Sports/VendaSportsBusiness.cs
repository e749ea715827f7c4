/*
 * Provides business operations for sports sales: lookups by id, by student and by period, export,
 * receipt and print data, payment conditions and boleto data. It also creates a sale header,
 * changes a sale's status and recomputes product prices. Most methods wrap one repository call in
 * try/catch and turn an exception into a Retorno with Sucesso false and the translated
 * txtOcorreuErro message. Some of them also log the error through ErroBusiness, and VendaComBoleto
 * and SelectFaturamentoPorId let exceptions propagate. Methods that take a Context write through
 * it and leave commit or rollback to the caller, as the status-change process does.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using QualeMex.Pedidos;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Base;
using BelreVik.Global;
using BelreVik.Sports;
using System.Data;
using System.Data.Entity;
using QualeMex.Sports;
using WellaNix.Sports;
using MibeTec.IntegracaoSportsBusiness.Asaas;
using QualeMex.IntegracaoSports.Asaas;
using QualeMex.IntegracaoSports.BS2;

namespace MibeTec.Sports
{
    public class VendaSportsBusiness : BaseBusiness<VendaSportsDTO>
    {
        private readonly VendaSportsRepositorio _vendaSportsRepositorio;
        /// <summary>
        /// In this class it is called only when a status change must cancel the sale's boleto with
        /// Asaas.
        /// </summary>
        private readonly IntegracaoSportsAsaasBusiness _integracaoSportsAsaasBusiness;
        public VendaSportsBusiness()
        {
            _vendaSportsRepositorio = new VendaSportsRepositorio();
            _integracaoSportsAsaasBusiness = new IntegracaoSportsAsaasBusiness();
        }

        public Retorno<VendaSportsDTO> SelectVendaSportsPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<VendaSportsDTO>();
            try
            {
                // The repository's DTO is returned directly, without mapping; an exception is
                // logged under the user id.
                retorno.Data = _vendaSportsRepositorio.SelectVendaSportsPorId(Id);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(new int?(IdUsuario), e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<ImpressaoVendaSportsDTO> SelectVendaSportsImpressaoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<ImpressaoVendaSportsDTO>();
            try
            {
                retorno.Data = _vendaSportsRepositorio.SelectVendaSportsImpressaoPorId(Id);
            }
            catch (Exception)
            {
                // This read does not log errors; it reports them only through the translated
                // message.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<ReciboVendaSportsDTO> SelectVendaSportsReciboPorIdVenda(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<ReciboVendaSportsDTO>();
            try
            {
                retorno.Data = _vendaSportsRepositorio.SelectVendaSportsReciboPorIdVenda(Id);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno();
            try
            {
                // Sucesso is not set on success, so it keeps the Retorno default; errors are
                // logged with no user id.
                _vendaSportsRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(default(int?), e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno VerificaResponsavelAluno(int IdAluno, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno();
            try
            {
                // A false answer from the repository becomes a failed Retorno with the
                // txtAlunoResponsavel message; a true answer returns the Retorno untouched.
                if (!_vendaSportsRepositorio.VerificaResponsavelAluno(IdAluno))
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtAlunoResponsavel");
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(default(int?), e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<VendaSportsDTO>> SelectVendaSports(int IdUsuario, int IdEmpresa, int[] IdCLiente, DateTime DataInicio, DateTime DataTermino, int Ativo, int[] IdAluno, int[] IdVendaProdutoSports, int[] IdCategoriaProduto)
        {
            var retorno = new Retorno<List<VendaSportsDTO>>();
            try
            {
                // Any non-null student filter, even an empty array, replaces the caller's range
                // with a fixed start in 2000 up to the current time. For example, a request
                // limited to one month with IdAluno {7} returns that student's sales from 2000
                // onward. The other filters pass through as given.
                if(IdAluno!=null)
                {
                    DataInicio = new DateTime(2000,1,1);
                    DataTermino = DateTime.Now;
                }

                retorno.Data = _vendaSportsRepositorio.SelectVendaSports(IdEmpresa, IdCLiente, DataInicio, DataTermino, Ativo, IdAluno, IdVendaProdutoSports, IdCategoriaProduto);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(new int?(IdUsuario), e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<DataSet> SelectVendaSportsExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int IdCLiente, DateTime DataInicio, DateTime DataTermino, int[] IdCategoriaProduto)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                // Takes a single client id and a text search term instead of the array filters of
                // SelectVendaSports, and returns the repository's DataSet as is.
                retorno.Data = _vendaSportsRepositorio.SelectVendaSportsExtrair(IdEmpresa, CampoBusca, IdCLiente, DataInicio, DataTermino, IdCategoriaProduto);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(new int?(IdUsuario), e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<int> InsertUpdateVendaSports(Context contexto, VendaSportsDTO vendaSports)
        {
            var retorno = new Retorno<int>();

            try
            {
                // The checks run in order: first the product list must be non-null and non-empty,
                // then QtdeParcelas must be neither null nor 0. Either failure returns a fixed
                // Portuguese message that is not translated, and nothing is saved.
                if (vendaSports.ListaVendaProdutoSports is null || vendaSports.ListaVendaProdutoSports.Count == 0)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Não é possível criar uma venda sem um produto vinculado!";
                    return retorno;
                }

                if (vendaSports.QtdeParcelas is null || vendaSports.QtdeParcelas == 0)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Não é possível criar uma venda sem a quantidade de parcelas!";
                    return retorno;
                }

                // InsertEntidade copies header fields only, so the product lines in the DTO are
                // not saved by this method; the insert goes through the caller's context and Data
                // holds the new Id.
                var _VendaSports = _vendaSportsRepositorio.Save(contexto, InsertEntidade(vendaSports));
                retorno.Data = _VendaSports.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(vendaSports.IdUsuario, vendaSports.IdEmpresa, "txtRegistroCadastrado");

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(vendaSports.IdUsuario, vendaSports.IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Builds a new active sale. IdStatusPagamento is always 100002, whatever the DTO holds.
        /// DataVencimento goes through Convert with the pt-BR format, which parses text as
        /// day/month/year but returns a DateTime value unchanged.
        /// </summary>
        private VendaSports InsertEntidade(VendaSportsDTO vendaSports)
        {
            var vendaEntidade = new VendaSports()
            {
                IdAluno = vendaSports.IdAluno,
                IdCliente = vendaSports.IdCliente,
                IdEmpresa = vendaSports.IdEmpresa,
                IdCondicaoPagamento = vendaSports.IdCondicaoPagamento,
                ValorTotal = vendaSports.ValorTotal,
                Boleto = vendaSports.Boleto,
                CodigoBarrasBoleto = vendaSports.CodigoBarrasBoleto,
                ValorDesconto = vendaSports.ValorDesconto,
                ValorFinal = vendaSports.ValorFinal,
                MotivoDesconto = vendaSports.MotivoDesconto,
                DataVencimento = Convert.ToDateTime(vendaSports.DataVencimento, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                IdStatusPagamento = 100002,
                QtdeParcelas = vendaSports.QtdeParcelas
            };

            vendaEntidade.Ativo = true;
            vendaEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return vendaEntidade;
        }

        public Retorno UpdateStatusVendaSports(Context contexto, int IdStatus, int IdVenda, int IdUsuario, int IdEmpresa, string Motivo)
        {
            var retorno = new Retorno();
            try
            {
                // Status 8502 first cancels the sale's boleto through the Asaas integration, which
                // is not given the context, so that work runs outside the caller's transaction and
                // a later rollback does not undo it. The sale row is then updated through the
                // context for every status.
                if (IdStatus == 8502)
                {
                    _integracaoSportsAsaasBusiness.CancelarBoletoAsaasIdVenda(IdVenda);
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtCancelado");
                }
                else
                {
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
                }
                // The message is chosen before this update; if the update throws, the catch
                // replaces it with the error message and logs with no user id.
                _vendaSportsRepositorio.UpdateStatusVendaSports(contexto, IdStatus, IdVenda, Motivo);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(default(int?), e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Replaces each line's unit price with the catalog Valor of its product, recomputes the
        /// line and sale totals, and returns the same DTO it changed. For example, a line with
        /// Valor 50 and Quantidade 3 gets ValorUnitario 50 and ValorTotal 150; with a second line
        /// totalling 80, the sale's ValorTotal becomes 230. ValorDesconto and ValorFinal are left
        /// untouched.
        /// </summary>
        public Retorno<VendaSportsDTO> VerificaValorProdutos(Context context, VendaSportsDTO vendaSports)
        {
            var retorno = new Retorno<VendaSportsDTO>();
            try
            {
                // An empty list leaves ValorTotal as sent; a null list makes Any throw, and the
                // call ends in the catch.
                if (vendaSports.ListaVendaProdutoSports.Any())
                {
                    foreach (var produtoSports in vendaSports.ListaVendaProdutoSports)
                    {
                        // A product id that is not found in ProdutoSports gives null here, so
                        // reading Valor throws and the whole call fails with the generic message.
                        var valorProdutoSports = context.ProdutoSports.FirstOrDefault(f => f.Id == produtoSports.IdProdutoSports);
                        produtoSports.ValorUnitario = valorProdutoSports.Valor;
                        produtoSports.ValorTotal = valorProdutoSports.Valor * produtoSports.Quantidade;
                    }

                    // The header total is summed only after every line is priced, so it always
                    // equals the sum of the line totals.
                    vendaSports.ValorTotal = vendaSports.ListaVendaProdutoSports.Sum(s => s.ValorTotal);
                }
                retorno.Data = vendaSports;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(vendaSports.IdUsuario, vendaSports.IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<CondicaoPagamentoDTO>> SelectCondicaoPagamentoSports(int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<List<CondicaoPagamentoDTO>>();
            try
            {
                retorno.Data = _vendaSportsRepositorio.SelectCondicaoPagamentoSports(IdEmpresa);

            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(new int?(IdUsuario), e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public void AtualizaBoleto(RetornoBoletoGeradoDTO boletoGerado, int IdVenda)
        {
            try
            {
                // Errors are logged and swallowed, and the method returns nothing, so the caller
                // cannot tell whether the boleto data was stored.
                _vendaSportsRepositorio.AtualizaBoleto(boletoGerado, IdVenda);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(default(int?), e.StackTrace, e.Message);
            }
        }

        /// <summary>
        /// Neither this method nor SelectFaturamentoPorId has a try/catch, so repository exceptions
        /// reach the caller.
        /// </summary>
        public bool VendaComBoleto(int IdFormaPagamento)
        {
            return _vendaSportsRepositorio.VendaComBoleto(IdFormaPagamento);
        }

        public int SelectFaturamentoPorId(int IdFaturamento)
        {
            return _vendaSportsRepositorio.SelectFaturamentoPorId(IdFaturamento);
        }

        public Retorno<List<VendaSportsDTO>> SelectVendaSportsPorIdAluno(int IdAluno, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<List<VendaSportsDTO>>();
            try
            {
                // This method and the two below report errors only through the translated message
                // and do not log them.
                retorno.Data = _vendaSportsRepositorio.SelectVendaSportsPorIdAluno(IdAluno);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<DadosBoletoQualeMex>> SelectVendaSportsDadosBoletoPorIdVenda(int IdVenda, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<List<DadosBoletoQualeMex>>();
            try
            {
                retorno.Data = _vendaSportsRepositorio.SelectVendaSportsDadosBoletoPorIdVenda(IdVenda);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<DemonstrativoPagSportDTO>> SelectBoletoSportsPorIdAluno(int IdAluno, int Ano, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<List<DemonstrativoPagSportDTO>>();
            try
            {
                retorno.Data = _vendaSportsRepositorio.SelectBoletoSportsPorIdAluno(IdAluno, Ano);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
    }
}

/*
 * Business layer for final reports. It lists reports and loads one by id through its own
 * repository, and it inserts or updates a report inside one `Context`. On update, the logged-in
 * user's role type decides which fields are copied, and a report whose stored status is 9900 is
 * refused. Toggling the active flag is delegated to the repository. Every public method returns a
 * `Retorno` envelope and turns exceptions into a failure message instead of rethrowing.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Relatorios;
using WellaNix.Base;
using SydeRo;
using WellaNix.Relatorios;
using ZenraVel.Retornos;
using BelreVik.Relatorios;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MibeTec.Relatorios
{
    public class RelatorioFinalBusiness : BaseBusiness<RelatorioFinalDTO>
    {
        /// <summary>
        /// Each business instance creates its own repository in the constructor, so creating a new
        /// `RelatorioFinalBusiness` also creates a new repository.
        /// </summary>
        private readonly RelatorioFinalRepositorio _relatorioFinalRepositorio;
        public RelatorioFinalBusiness()
        {
            _relatorioFinalRepositorio = new RelatorioFinalRepositorio();
        }

        /// <summary>
        /// Passes the filters to the repository unchanged and returns its `DataSet`; exceptions
        /// become a failure message without an error record.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioFinal(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> retorno = new Retorno<System.Data.DataSet>();
            try
            {
                retorno.Data = _relatorioFinalRepositorio.SelectRelatorioFinal(IdEmpresa, IdUsuarioLogado, IdUsuario, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        public Retorno<RelatorioFinalDTO> SelectRelatorioFinalPorId(int Id)
        {
            Retorno<RelatorioFinalDTO> retorno = new Retorno<RelatorioFinalDTO>();
            try
            {
                retorno.Data = _relatorioFinalRepositorio.SelectRelatorioFinalPorId(Id);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Saves a final report. `relatorioFinal.Id` greater than zero means an update of an
        /// existing row; zero or less means an insert. `arquivo` is not read in this method.
        /// </summary>
        public Retorno<int> InsertUpdateRelatorioFinal(RelatorioFinalDTO relatorioFinal, int IdTipoCargoUsuarioLogado, List<string> arquivo)
        {
            Retorno<int> retorno = new Retorno<int>();
            // One context serves the lookup, the update and the insert save, and it is disposed
            // when the method returns.
            using (Context c = new Context())
            {
                try
                {
                    // The lookup runs even for new reports. If no row matches a positive Id,
                    // `relatorio` is null, the status check throws, and the catch returns the
                    // generic failure message.
                    var relatorio = c.RelatorioFinal.FirstOrDefault(a => a.Id == relatorioFinal.Id);
                    //IDRelatorio existe em bd ?
                    if (relatorioFinal.Id > 0)
                    {
                        // A stored report with status 9900 is left untouched; the method reports
                        // failure and still returns its Id.
                        if (relatorio.IdStatus != 9900)
                        {
                            // Role type 300 may change only `Observacao`, `IdStatus` and
                            // `IdAvaliador`; the client and description keep their stored values.
                            if (IdTipoCargoUsuarioLogado == 300)
                            {
                                relatorio.Observacao = relatorioFinal.Observacao;
                                relatorio.IdStatus = relatorioFinal.IdStatus;
                                relatorio.IdAvaliador = relatorioFinal.IdAvaliador;
                            }
                            else if (IdTipoCargoUsuarioLogado == 305)
                            {
                                // Role type 305 gets the union of both field sets: client,
                                // description, observation, status and evaluator.
                                relatorio.IdCliente = relatorioFinal.IdCliente;
                                relatorio.Descricao = relatorioFinal.Descricao;
                                relatorio.Observacao = relatorioFinal.Observacao;
                                relatorio.IdStatus = relatorioFinal.IdStatus;
                                relatorio.IdAvaliador = relatorioFinal.IdAvaliador;
                            }
                            else
                            {
                                // Any other role can change only the client and description, so
                                // status and evaluator stay as stored.
                                relatorio.IdCliente = relatorioFinal.IdCliente;
                                relatorio.Descricao = relatorioFinal.Descricao;
                            }
                            // `DateTime.Now` passes through this conversion unchanged; the pt-br
                            // format provider has no effect on a `DateTime` value.
                            relatorio.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                            // Saves the changes tracked on `relatorio`, because it was loaded
                            // through this same context.
                            c.SaveChanges();
                            retorno.Sucesso = true;
                            retorno.Mensagem = "Relatório alterado com sucesso!";
                        }
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Relatório não pode ser alterado!";
                        }
                        // Runs for both the altered and the refused case, so a caller gets the Id
                        // back even when `Sucesso` is false.
                        retorno.Data = relatorioFinal.Id;

                        //buscar todos os dados processo
                        var dados = new RelatorioFinalBusiness().SelectRelatorioFinalPorId(relatorioFinal.Id).Data;
                    }
                    else
                    {
                        // The new entity is saved through the open context, and the `Id` is read
                        // from the entity the repository returns.
                        relatorio = _relatorioFinalRepositorio.Save(c, InsertEntidade(relatorioFinal));

                        retorno.Data = relatorio.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Relatório incluído com sucesso!";

                        //buscar todos os dados processo
                        var dados = new RelatorioFinalBusiness().SelectRelatorioFinalPorId(relatorio.Id).Data;
                    }

                }
                catch (Exception e)
                {
                    // Covers the lookup, the save and the null case above; the exception itself is
                    // discarded.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao incluir o documento!";
                }
            }
            return retorno;
        }

        private RelatorioFinal InsertEntidade(RelatorioFinalDTO relatorioFinal)
        {
            // New reports always start with status 9902 and ignore `IdStatus` from the DTO, so a
            // caller cannot choose the initial status.
            RelatorioFinal entidade = new RelatorioFinal
            {
                IdUsuario = relatorioFinal.IdUsuario,
                IdEmpresa = relatorioFinal.IdEmpresa,
                IdCliente = relatorioFinal.IdCliente,
                IdStatus = 9902,
                Descricao = relatorioFinal.Descricao,
                IdAvaliador = relatorioFinal.IdAvaliador,
                Observacao = relatorioFinal.Observacao
            };
            // Inserts are always active and stamped with the current time; `DataAtualizacao` is
            // left unset until the first update.
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The repository decides how the flag is toggled. On success only `Mensagem` is
                // set, so `Sucesso` keeps the value the `Retorno` constructor gives it.
                _relatorioFinalRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = "Relatório foi alterado com sucesso";
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o relatório!";
            }
            return retorno;
        }
    }
}

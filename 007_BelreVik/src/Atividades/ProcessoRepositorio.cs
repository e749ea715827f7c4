/*
 * Assembles ProcessoAtividadeDTO trees from the database: the process-activity header fields, each
 * linked questionnaire with its name, and, under each questionnaire, its item answers.
 * SelectProcessoAtividadeRetorno builds the tree for one process and activity pair.
 * SelectProcessoAtividadeRetornoOffLine walks a user's most recent processes in one company and
 * merges all their questionnaires into a single DTO. Both fill questionnaires one at a time and
 * reuse one item buffer that is copied and then cleared for each questionnaire. FinalizarProcesso
 * stamps a fixed status code and the current time on one process before calling the inherited
 * Save.
 */
using QualeMex.Atividades;
using WellaNix.Atividades;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelreVik.Atividades
{
    /// <summary>
    /// Repository for Processo. Reads go through stored procedures or a fresh SydeRo.Context per
    /// call, and nothing is tracked between calls.
    /// </summary>
    public class ProcessoRepositorio : BaseRepositorio<Processo>
    {
        #region Processos
        /// <summary>
        /// Filters by user only. The stored procedure called is SelectProcesso, and Geral.ToList
        /// maps the result table to ProcessoDTO.
        /// </summary>
        public List<ProcessoDTO> SelectProcessoRetorno(int IdUsuario)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            return ZenraVel.Funcoes.Geral.ToList<ProcessoDTO>(ExecuteDataTable("SelectProcesso", ListaParametros));
        }
        #endregion
        #region Processo Atividade
        /// <summary>
        /// Issues one query for the process activity, one for its questionnaires, and then one per
        /// questionnaire for its items. A ProcessoAtividade must exist for the IdProcesso and
        /// IdAtividade pair, or the null result is dereferenced when the header is filled. When
        /// several rows match, the first row the database returns wins, since no order is given.
        /// The closing sort by IdProcesso sees equal keys here, and because OrderByDescending is
        /// stable, the questionnaires keep the order in which they were read.
        /// </summary>
        public ProcessoAtividadeDTO SelectProcessoAtividadeRetorno(int IdProcesso, int IdAtividade)
        {
            //instancia dto de retorno
            var dtoRetorno = new ProcessoAtividadeDTO();

            //instancia listaProcessoAtividadeDTO
            var listaProcessoAtividadeDTO = new List<ProcessoAtividadeQuestionarioDTO>();

            //instacia lista processo atividade itens
            var listProcessoAtividadeItensDTO = new List<ProcessoAtividadeQuestionarioItemDTO>();

            //instancia contexto
            using (var context = new SydeRo.Context())
            {
                //retorna processo atividade
                var processoAtividade = context.ProcessoAtividades.Where(w => w.IdProcesso == IdProcesso && w.IdAtividade == IdAtividade).FirstOrDefault();

                //prenche id dto de retorno
                dtoRetorno.Id = processoAtividade.Id;
                // The Id just copied is the filter value for the questionnaire query below, so the
                // header has to be filled before the loop runs.
                dtoRetorno.IdProcesso = processoAtividade.IdProcesso;
                dtoRetorno.IdAtividade = processoAtividade.IdAtividade;
                dtoRetorno.IdUsuario = processoAtividade.IdUsuario;
                dtoRetorno.IdCliente = processoAtividade.IdCliente;

                //para cada proceesso atividade questionario
                foreach (var itemProcessoAtividadeQuestionario in context.ProcessoAtividadeQuestionarios
                                                                              .Include("Questionario")
                                                                              .Where(w => w.IdProcessoAtividade == dtoRetorno.Id).ToList())
                {
                    //instancia dto de processo atividadeQuestionario
                    var dtoProcessoAtividadeQuestionario = new ProcessoAtividadeQuestionarioDTO();

                    //preenche dto processo atividade questionario
                    dtoProcessoAtividadeQuestionario.Id = itemProcessoAtividadeQuestionario.Id;
                    dtoProcessoAtividadeQuestionario.IdProcesso = itemProcessoAtividadeQuestionario.IdProcesso;
                    dtoProcessoAtividadeQuestionario.IdProcessoAtividade = itemProcessoAtividadeQuestionario.IdProcessoAtividade;
                    // The Include on the query above loads Questionario, and each row needs one
                    // for Nome to be read.
                    dtoProcessoAtividadeQuestionario.NomeQuestionario = itemProcessoAtividadeQuestionario.Questionario.Nome;
                    dtoProcessoAtividadeQuestionario.IdQuestionario = itemProcessoAtividadeQuestionario.IdQuestionario;
                    dtoProcessoAtividadeQuestionario.IdCriterio = itemProcessoAtividadeQuestionario.IdCriterio;
                    dtoProcessoAtividadeQuestionario.Resposta = itemProcessoAtividadeQuestionario.Resposta;
                    dtoProcessoAtividadeQuestionario.RespostaAcao = itemProcessoAtividadeQuestionario.RespostaAcao;
                    dtoProcessoAtividadeQuestionario.Nota = itemProcessoAtividadeQuestionario.Nota;
                    dtoProcessoAtividadeQuestionario.GUID = itemProcessoAtividadeQuestionario.GUID;
                    dtoProcessoAtividadeQuestionario.IdTipoIndicador = itemProcessoAtividadeQuestionario.IdTipoIndicador;

                    //Add lista processo atividade
                    listaProcessoAtividadeDTO.Add(dtoProcessoAtividadeQuestionario);
                    //para cada processoAtividadeQuestionario
                    foreach (var item in context.ProcessoAtividadeQuestionarioItems
                                            .Include("Item")
                                            .Where(w => w.IdProcessoAtividadeQuestionario == dtoProcessoAtividadeQuestionario.Id).ToList())
                    {   
                        //instancia processoAtividadeQuestionarioItensDTO
                        var processoAtividadeQuestionarioItensDTO = new ProcessoAtividadeQuestionarioItemDTO();

                        //prenche dto
                        processoAtividadeQuestionarioItensDTO.Id = item.Id;
                        // The item list is declared outside the questionnaire loop and is cleared
                        // after each questionnaire takes its copy, so each questionnaire receives
                        // only its own items.
                        processoAtividadeQuestionarioItensDTO.IdProcessoAtividadeQuestionario = item.IdProcessoAtividadeQuestionario;
                        // The product, category, brand, family and promotion ids are copied from
                        // the item row as stored, without lookup or conversion.
                        processoAtividadeQuestionarioItensDTO.IdProduto = item.IdProduto;
                        processoAtividadeQuestionarioItensDTO.IdTipoProduto = item.IdTipoProduto;
                        processoAtividadeQuestionarioItensDTO.IdCategoria = item.IdCategoria;
                        processoAtividadeQuestionarioItensDTO.IdSubCategoria = item.IdSubCategoria;
                        processoAtividadeQuestionarioItensDTO.IdMarca = item.IdMarca;
                        processoAtividadeQuestionarioItensDTO.IdFamilia = item.IdFamilia;
                        processoAtividadeQuestionarioItensDTO.IdDivulgacaoProduto = item.IdDivulgacaoProduto;
                        processoAtividadeQuestionarioItensDTO.IdTipoDivulgacaoProduto = item.IdTipoDivulgacaoProduto;
                        processoAtividadeQuestionarioItensDTO.IdTipoNegociacaoDivulgacaoProduto = item.IdTipoNegociacaoDivulgacaoProduto;
                        processoAtividadeQuestionarioItensDTO.IdPosicaoDivulgacaoProduto = item.IdPosicaoDivulgacaoProduto;
                        // An item with no linked Item gets an empty name, so the missing link does
                        // not stop the read.
                        processoAtividadeQuestionarioItensDTO.NomeItem = item.Item==null? "" : item.Item.Nome ;
                        processoAtividadeQuestionarioItensDTO.IdItem = item.IdItem;
                        processoAtividadeQuestionarioItensDTO.GUID = item.GUID;
                        processoAtividadeQuestionarioItensDTO.IdCriterio = item.IdCriterio;
                        processoAtividadeQuestionarioItensDTO.Resposta = item.Resposta;
                        
                        //Add processoAtividadeQuestionarioItensDTO na lista
                        listProcessoAtividadeItensDTO.Add(processoAtividadeQuestionarioItensDTO);
                    }
                    //Add lista lista na proprpedade 
                    dtoProcessoAtividadeQuestionario.ListaProcessoAtividadeQuestionarioItem = listProcessoAtividadeItensDTO.ToList();
                    // The ToList on the previous line made a separate copy, which is why clearing
                    // here is safe. Without that copy, every questionnaire would share this one
                    // list and would be left empty after the last Clear.
                    listProcessoAtividadeItensDTO.Clear();
                }

                //add no estutuDTO.ListaProcessoAtividadeQuestionario(ProcessoAtividadeDTO);
                dtoRetorno.ListaProcessoAtividadeQuestionario = listaProcessoAtividadeDTO.OrderByDescending(o=> o.IdProcesso).ToList();
            }
            //return dto
            return dtoRetorno;
        }
        /// <summary>
        /// metodo para off line
        /// </summary>
        public ProcessoAtividadeDTO SelectProcessoAtividadeRetornoOffLine(int IdUsuario, int IdEmpresa)
        {
            //instancia dto de retorno
            var dtoRetorno = new ProcessoAtividadeDTO();

            //instancia listaProcessoAtividadeDTO
            var listaProcessoAtividadeDTO = new List<ProcessoAtividadeQuestionarioDTO>();

            //instacia lista processo atividade itens
            var listProcessoAtividadeItensDTO = new List<ProcessoAtividadeQuestionarioItemDTO>();

            //instancia contexto
            using (var context = new SydeRo.Context())
            {
                //Select processo
                foreach (var itemProcesso in context.Processos.Where(w=> w.IdUsuario == IdUsuario && w.IdEmpresa== IdEmpresa)
                                                              .OrderByDescending(o=> o.Id)
                                                              .Take(15).ToList().ToList())
                {
                    //atruibuir processo atividade na vari[avel
                    var processoAtividade = context.ProcessoAtividades.Where(w => w.IdProcesso ==itemProcesso.Id).FirstOrDefault();              


                    // The processes come from the Take(15) above: the 15 highest Ids for the user
                    // and company, newest first. A process without a process activity is skipped
                    // here, so fewer than 15 may contribute. If none has one, the DTO keeps its
                    // default header values and an empty questionnaire list.
                    if (processoAtividade == null) continue;

                    //prenche id dto de retorno
                    dtoRetorno.Id = processoAtividade.Id;
                    // The header is overwritten for each contributing process, so after the loop
                    // it describes the last one handled, which is the oldest. Example: with
                    // processes 40, 39 and 38, where 39 has no activity, the header comes from 38
                    // and the questionnaires come from 40 and 38. Each contributing process costs
                    // two queries plus one per questionnaire.
                    dtoRetorno.IdProcesso = processoAtividade.IdProcesso;
                    dtoRetorno.IdAtividade = processoAtividade.IdAtividade;
                    dtoRetorno.IdUsuario = processoAtividade.IdUsuario;
                    dtoRetorno.IdCliente = processoAtividade.IdCliente;

                    //para cada proceesso atividade questionario
                    foreach (var itemProcessoAtividadeQuestionario in context.ProcessoAtividadeQuestionarios
                                                                                  .Include("Questionario")
                                                                                  .Where(w => w.IdProcessoAtividade == dtoRetorno.Id).ToList())
                    {
                        //instancia dto de processo atividadeQuestionario
                        var dtoProcessoAtividadeQuestionario = new ProcessoAtividadeQuestionarioDTO();

                        //preenche dto processo atividade questionario
                        dtoProcessoAtividadeQuestionario.Id = itemProcessoAtividadeQuestionario.Id;
                        // IdProcesso is the key of the final descending sort, so questionnaires of
                        // newer processes come first. The stable sort keeps each process's
                        // questionnaires in the order they were read.
                        dtoProcessoAtividadeQuestionario.IdProcesso = itemProcessoAtividadeQuestionario.IdProcesso;
                        dtoProcessoAtividadeQuestionario.IdProcessoAtividade = itemProcessoAtividadeQuestionario.IdProcessoAtividade;
                        // As in the single-process read, the Include supplies Questionario for
                        // each row.
                        dtoProcessoAtividadeQuestionario.NomeQuestionario = itemProcessoAtividadeQuestionario.Questionario.Nome;
                        dtoProcessoAtividadeQuestionario.IdQuestionario = itemProcessoAtividadeQuestionario.IdQuestionario;
                        dtoProcessoAtividadeQuestionario.IdCriterio = itemProcessoAtividadeQuestionario.IdCriterio;
                        dtoProcessoAtividadeQuestionario.Resposta = itemProcessoAtividadeQuestionario.Resposta;
                        dtoProcessoAtividadeQuestionario.RespostaAcao = itemProcessoAtividadeQuestionario.RespostaAcao;
                        dtoProcessoAtividadeQuestionario.Nota = itemProcessoAtividadeQuestionario.Nota;
                        dtoProcessoAtividadeQuestionario.GUID = itemProcessoAtividadeQuestionario.GUID;
                        dtoProcessoAtividadeQuestionario.IdTipoIndicador = itemProcessoAtividadeQuestionario.IdTipoIndicador;

                        //Add lista processo atividade
                        listaProcessoAtividadeDTO.Add(dtoProcessoAtividadeQuestionario);
                        //para cada processoAtividadeQuestionario
                        foreach (var item in context.ProcessoAtividadeQuestionarioItems
                                                .Include("Item")
                                                .Where(w => w.IdProcessoAtividadeQuestionario == dtoProcessoAtividadeQuestionario.Id).ToList())
                        {
                            //instancia processoAtividadeQuestionarioItensDTO
                            var processoAtividadeQuestionarioItensDTO = new ProcessoAtividadeQuestionarioItemDTO();

                            //prenche dto
                            processoAtividadeQuestionarioItensDTO.Id = item.Id;
                            // The shared item list is cleared after each questionnaire takes its
                            // copy, so no questionnaire carries items of another questionnaire
                            // or process.
                            processoAtividadeQuestionarioItensDTO.IdProcessoAtividadeQuestionario = item.IdProcessoAtividadeQuestionario;
                            processoAtividadeQuestionarioItensDTO.IdProduto = item.IdProduto;
                            processoAtividadeQuestionarioItensDTO.IdTipoProduto = item.IdTipoProduto;
                            processoAtividadeQuestionarioItensDTO.IdCategoria = item.IdCategoria;
                            processoAtividadeQuestionarioItensDTO.IdSubCategoria = item.IdSubCategoria;
                            processoAtividadeQuestionarioItensDTO.IdMarca = item.IdMarca;
                            processoAtividadeQuestionarioItensDTO.IdFamilia = item.IdFamilia;
                            processoAtividadeQuestionarioItensDTO.IdDivulgacaoProduto = item.IdDivulgacaoProduto;
                            processoAtividadeQuestionarioItensDTO.IdTipoDivulgacaoProduto = item.IdTipoDivulgacaoProduto;
                            processoAtividadeQuestionarioItensDTO.IdTipoNegociacaoDivulgacaoProduto = item.IdTipoNegociacaoDivulgacaoProduto;
                            processoAtividadeQuestionarioItensDTO.IdPosicaoDivulgacaoProduto = item.IdPosicaoDivulgacaoProduto;
                            // An item with no linked Item gets an empty name, the same fallback as
                            // in the single-process read.
                            processoAtividadeQuestionarioItensDTO.NomeItem = item.Item == null ? "" : item.Item.Nome;
                            processoAtividadeQuestionarioItensDTO.IdItem = item.IdItem;
                            processoAtividadeQuestionarioItensDTO.GUID = item.GUID;
                            processoAtividadeQuestionarioItensDTO.IdCriterio = item.IdCriterio;
                            processoAtividadeQuestionarioItensDTO.Resposta = item.Resposta;

                            //Add processoAtividadeQuestionarioItensDTO na lista
                            listProcessoAtividadeItensDTO.Add(processoAtividadeQuestionarioItensDTO);
                        }
                        //Add lista lista na proprpedade 
                        dtoProcessoAtividadeQuestionario.ListaProcessoAtividadeQuestionarioItem = listProcessoAtividadeItensDTO.ToList();
                        // Clearing only after the copy above keeps each questionnaire's list
                        // intact while the buffer is reused for the next questionnaire, including
                        // across processes.
                        listProcessoAtividadeItensDTO.Clear();
                    }
                }

                //add no estutuDTO.ListaProcessoAtividadeQuestionario(ProcessoAtividadeDTO);
                dtoRetorno.ListaProcessoAtividadeQuestionario = listaProcessoAtividadeDTO.OrderByDescending(o => o.IdProcesso).ToList();
            }
            //return dto
            return dtoRetorno;
        }
        #endregion
        /// <summary>
        /// Loads the process in its own context, sets status 6301 and the update time, and then
        /// hands the entity to the inherited Save. The process must exist: an unknown idProcesso
        /// gives null, and the next line throws a NullReferenceException.
        /// </summary>
        public void FinalizarProcesso(int idProcesso)
        {
            using (var context = new SydeRo.Context())
            {
                Processo processo = context.Processos.Where(f => f.Id == idProcesso).FirstOrDefault();
                processo.IdStatusProcesso = 6301;
                // Convert.ToDateTime with a format provider returns a DateTime argument unchanged,
                // so the stored value is the server's local DateTime.Now and the pt-br culture
                // does not alter it.
                processo.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                // The call goes to Save from BaseRepositorio rather than to SaveChanges on this
                // context, so that method decides how the change is written.
                Save(processo);
            }
        }
    }
}

/*
 * Saves a client's answers to evaluation questions as AvaliacaoClienteQuestionario rows, using the
 * repository and the caller's Context. InsertAvaliacaoClienteQuestionario stores a single answer.
 * UpdateAvaliacaoClienteQuestionario walks a whole submitted AvaliacaoClienteDTO and reconciles it
 * with the rows already stored for the evaluation: rows no longer submitted get Ativo false,
 * missing ones are inserted, and matching ones are updated or reactivated. Both paths build new
 * rows with InsertEntidade, which marks them active and stamps DataInclusao. Errors do not reach
 * the caller as exceptions; they come back as a Retorno with Sucesso false and a fixed message.
 */
using MibeTec.Base;
using QualeMex;
using ZenraVel.Retornos;
using System;
using System.Linq;
using QualeMex.Avaliacoes;
using BelreVik.Avaliacoes;
using SydeRo;
using WellaNix.Avaliacoes;

using System.Data.Entity;
using System.Globalization;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoClienteQuestionarioBusiness : BaseBusiness<AvaliacaoClienteQuestionarioDTO>
    {
        /// <summary>
        /// Created with the business object and reused by every call; the Context is always
        /// supplied by the caller.
        /// </summary>
        private readonly AvaliacaoClienteQuestionarioRepositorio _avaliacaoQuestionarioRepositorio = new AvaliacaoClienteQuestionarioRepositorio();

        /// <summary>
        /// Inserts one answer row and returns its new Id in Data. A null result from Save or any
        /// exception gives Sucesso false with the same message, and the exception itself is
        /// discarded rather than logged.
        /// </summary>
        public Retorno<int> InsertAvaliacaoClienteQuestionario(Context context, AvaliacaoClienteQuestionarioDTO avaliacaoQuestionario, int idAvaliacao, int idAvaliacaoCliente)
        {
            var auxRetorno = new Retorno<int>();

            try
            {
                var retorno = _avaliacaoQuestionarioRepositorio.Save(context, InsertEntidade(avaliacaoQuestionario, idAvaliacao, idAvaliacaoCliente));

                if (retorno != null)
                {
                    auxRetorno.Data = retorno.Id;
                }
                else
                {
                    auxRetorno.Sucesso = false;
                    auxRetorno.Mensagem = "Erro ao Salvar Avaliação";
                }
            }
            catch (Exception)
            {
                auxRetorno.Sucesso = false;
                auxRetorno.Mensagem = "Erro ao Salvar Avaliação";
            }


            return auxRetorno;
        }

        /// <summary>
        /// Maps the DTO to a new entity without saving it; the two id parameters come from the
        /// caller, not the DTO. DataPreenchimento arrives as text and is parsed with pt-BR rules,
        /// day before month, so "05/03" style input reads as the 5th of the third month. Null or
        /// empty text stores null, and text that does not parse throws FormatException, which the
        /// callers' catch blocks turn into a failed Retorno.
        /// </summary>
        public AvaliacaoClienteQuestionario InsertEntidade(AvaliacaoClienteQuestionarioDTO avaliacaoClienteQuestionario, int idAvaliacao, int idAvaliacaoCliente)
        {
            var avaliacaoClienteQuestionarioEntidade = new AvaliacaoClienteQuestionario()
            {
                IdAvaliacaoCliente = idAvaliacaoCliente,
                IdAvaliacao = idAvaliacao,
                IdQuestionario = avaliacaoClienteQuestionario.IdQuestionario,
                IdCriterio = avaliacaoClienteQuestionario.IdCriterio,
                Resposta = avaliacaoClienteQuestionario.Resposta,
                RespostaAcao = avaliacaoClienteQuestionario.RespostaAcao,
                RespostaAgrupada = avaliacaoClienteQuestionario.RespostaAgrupada,
                DataPreenchimento = !string.IsNullOrEmpty(avaliacaoClienteQuestionario.DataPreenchimento) ? Convert.ToDateTime(avaliacaoClienteQuestionario.DataPreenchimento, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat) : (DateTime?)null,
                Nota = avaliacaoClienteQuestionario.Nota,
                GUID = avaliacaoClienteQuestionario.GUID,
                Correta = avaliacaoClienteQuestionario.Correta,
                IdTipoIndicador = avaliacaoClienteQuestionario.IdTipoIndicador

            };
            // New rows start active and are stamped with the server's local time;
            // Convert.ToDateTime returns a DateTime unchanged, so the culture only matters for
            // string input.
            avaliacaoClienteQuestionarioEntidade.Ativo = true;
            avaliacaoClienteQuestionarioEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return avaliacaoClienteQuestionarioEntidade;
        }

        /// <summary>
        /// Reconciles every entry of ListaAvaliacaoClienteQuestionario against the rows stored for
        /// idAvaliacao, choosing the rule by the question's IdTipoQuestionario. Codes 500 and 502
        /// match rows by IdCriterio, 507, 531 and 501 keep one row per question, and 534 and 535
        /// match rows by Resposta; any other code writes nothing. Data ends up holding the Id of
        /// the last row inserted, if any. Sucesso is only ever set to false here, so a later
        /// successful insert does not clear an earlier failure.
        /// </summary>
        public Retorno<int> UpdateAvaliacaoClienteQuestionario(Context context, AvaliacaoClienteDTO avaliacaoCliente, int idAvaliacao)
        {
            var auxRetorno = new Retorno<int>();


            try
            {
                // Several entries may share one IdQuestionario, one per chosen criterion or
                // answer, so the deactivation steps below run again for each of them.
                foreach (var questionarioFor in avaliacaoCliente.ListaAvaliacaoClienteQuestionario)
                {
                    // Each entry's IdQuestionario must exist in Questionarios; a missing one
                    // leaves itemDd null, the property access below throws, and the catch ends the
                    // whole update as a failure.
                    var itemDd = context.Questionarios.FirstOrDefault(w=> w.Id == questionarioFor.IdQuestionario);
                    // grid
                    if (itemDd.IdTipoQuestionario == 500 || itemDd.IdTipoQuestionario == 502)
                    {
                        //exclui os antigos
                        var listaIdCriterios = avaliacaoCliente.ListaAvaliacaoClienteQuestionario.Where(w=> w.IdQuestionario == questionarioFor.IdQuestionario && w.IdCriterio != null).Select(s=> s.IdCriterio).ToList();

                        // Deactivates stored rows of this question whose IdCriterio was not
                        // submitted. For example, with stored criteria 3 and 4 and submitted 3 and
                        // 5, the row for 4 gets Ativo false, 3 is updated below and 5 is inserted.
                        // The query does not filter on Ativo, so rows that are already inactive
                        // are touched again and get a new DataAtualizacao.
                        var itemsCriterios = context.AvaliacaoClienteQuestionarios.Where(w=> w.IdAvaliacao == idAvaliacao && w.IdQuestionario == questionarioFor.IdQuestionario && !listaIdCriterios.Contains(w.IdCriterio)).ToList();
                        foreach (var aww in itemsCriterios)
                        {
                            aww.Ativo = false;
                            aww.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                            // SaveChanges runs once per deactivated row, so each change is written
                            // immediately rather than in one batch at the end.
                            context.SaveChanges();
                        }


                        // This lookup ignores Ativo, so a row deactivated earlier for the same
                        // criterion is found and reused instead of being duplicated.
                        var avCliQuestionario = context.AvaliacaoClienteQuestionarios.FirstOrDefault(w => w.IdAvaliacao == idAvaliacao && w.IdQuestionario == questionarioFor.IdQuestionario && w.IdCriterio == questionarioFor.IdCriterio);
                        if (avCliQuestionario == null)
                        {
                            // The entry must carry IdAvaliacaoCliente; Value on a null id throws
                            // InvalidOperationException, and the update fails through the catch.
                            var retorno = _avaliacaoQuestionarioRepositorio.Save(context, InsertEntidade(questionarioFor, idAvaliacao, questionarioFor.IdAvaliacaoCliente.Value));
                            if (retorno != null)
                            {
                                auxRetorno.Data = retorno.Id;
                            }
                            else
                            {
                                auxRetorno.Sucesso = false;
                                auxRetorno.Mensagem = "Erro ao Salvar Avaliação";
                            }
                        }
                        else
                        {
                            // Reusing a row makes it active again and copies the three answer
                            // fields. Nota, Correta, DataPreenchimento and the other fields set at
                            // insert keep their stored values.
                            avCliQuestionario.Ativo = true;
                            avCliQuestionario.IdCriterio = questionarioFor.IdCriterio;
                            avCliQuestionario.Resposta = questionarioFor.Resposta;
                            avCliQuestionario.RespostaAcao = questionarioFor.RespostaAcao;
                            avCliQuestionario.RespostaAgrupada = questionarioFor.RespostaAgrupada;

                            avCliQuestionario.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                            context.SaveChanges();
                        }
                    }


                    // textbox, dropdown, data, time, float
                    if (itemDd.IdTipoQuestionario == 507 || itemDd.IdTipoQuestionario == 531 || itemDd.IdTipoQuestionario == 501)
                    {
                        // Only one row per evaluation and question is used for these codes. The
                        // first one found, active or not, gets the new Resposta, and no stale rows
                        // are deactivated.
                        var avCliQuestionario = context.AvaliacaoClienteQuestionarios.FirstOrDefault(w => w.IdAvaliacao == idAvaliacao && w.IdQuestionario == questionarioFor.IdQuestionario);
                        if (avCliQuestionario == null)
                        {
                            var retorno = _avaliacaoQuestionarioRepositorio.Save(context, InsertEntidade(questionarioFor, idAvaliacao, questionarioFor.IdAvaliacaoCliente.Value));
                            if (retorno != null)
                            {
                                auxRetorno.Data = retorno.Id;
                            }
                            else
                            {
                                auxRetorno.Sucesso = false;
                                auxRetorno.Mensagem = "Erro ao Salvar Avaliação";
                            }
                        }
                        else
                        {
                            avCliQuestionario.Ativo = true;
                            avCliQuestionario.Resposta = questionarioFor.Resposta;

                            avCliQuestionario.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                            context.SaveChanges();
                        }
                    }

                    // checkbox e radiobutton
                    if (itemDd.IdTipoQuestionario == 534 || itemDd.IdTipoQuestionario == 535)
                    {
                        //exclui os antigos
                        var listaIdCriterios = avaliacaoCliente.ListaAvaliacaoClienteQuestionario.Where(w=> w.IdQuestionario == questionarioFor.IdQuestionario && w.Resposta != null).Select(s=> s.Resposta).ToList();

                        // This is the same reconciliation as the IdCriterio branch, but keyed on
                        // the answer text. For example, with stored answers A and B and submitted
                        // A and C, B is deactivated, A is kept and C is inserted.
                        var itemsCriterios = context.AvaliacaoClienteQuestionarios.Where(w=> w.IdAvaliacao == idAvaliacao && w.IdQuestionario == questionarioFor.IdQuestionario && !listaIdCriterios.Contains(w.Resposta)).ToList();
                        foreach (var axn in itemsCriterios)
                        {
                            axn.Ativo = false;
                            axn.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                            context.SaveChanges();
                        }

                        //verifica se existe
                        var avCliQuestionario = context.AvaliacaoClienteQuestionarios.FirstOrDefault(w => w.IdAvaliacao == idAvaliacao && w.IdQuestionario == questionarioFor.IdQuestionario && w.Resposta == questionarioFor.Resposta);
                        // A matching row that already exists is turned active again if it was
                        // deactivated before, as in the grid branch.
                        if (avCliQuestionario == null)
                        {
                            var retorno = _avaliacaoQuestionarioRepositorio.Save(context, InsertEntidade(questionarioFor, idAvaliacao, questionarioFor.IdAvaliacaoCliente.Value));
                            if (retorno != null)
                            {
                                auxRetorno.Data = retorno.Id;
                            }
                            else
                            {
                                auxRetorno.Sucesso = false;
                                auxRetorno.Mensagem = "Erro ao Salvar Avaliação";
                            }
                        }
                        else if (avCliQuestionario.Ativo != true)
                        {
                            // An existing matching row keeps its stored fields; only Ativo and
                            // DataAtualizacao change, and a row that is already active is not
                            // written at all.
                            avCliQuestionario.Ativo = true;
                            avCliQuestionario.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                            context.SaveChanges();
                        }

                    }


                }

            }
            catch (Exception)
            {
                // An exception stops the loop and the caller receives a failure; the caller's
                // transaction (ProcessoAvaliacaoWebAtualizar) then rolls back the changes saved
                // for earlier entries.
                auxRetorno.Sucesso = false;
                auxRetorno.Mensagem = "Erro ao Salvar Avaliação";
            }
            return auxRetorno;
        }



    }
}

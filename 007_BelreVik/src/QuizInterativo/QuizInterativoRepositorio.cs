/*
 * Builds nested quiz DTOs from flat stored-procedure result sets and starts the quiz grade
 * calculation. Each read method fills the inherited ListaParametros field and calls
 * ExecuteDataTable with a procedure name. It maps the rows to a row type, then rebuilds the
 * hierarchy with LINQ, grouping repeated rows and keeping the first row of each group.
 * SelectQuizInterativoApp builds one theme with its phases, and what each phase carries depends on
 * its status code. SelectExtratoQuizInterativoApp builds a grade statement for one quiz.
 * InsertCalculoNotaQuizInterativo instead runs its procedure through a context object supplied by
 * the caller.
 */
using QualeMex.QuizInterativo;
using WellaNix.Base;
using ZenraVel.Retornos;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ZenraVel.Funcoes;

namespace BelreVik.QuizInterativo
{
    public class QuizInterativoRepositorio : BaseRepositorio<BaseEntidade>
    {
        public ExtratoDTO SelectExtratoQuizInterativoApp(int IdQuizInterativo)
        {
            // The parameter list is rebuilt on every call, so parameters from an earlier query on
            // this repository are not sent with this one.
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdQuizInterativo", IdQuizInterativo));

            // The rows are flat, so the grouping below is what removes the repeated phase and
            // question values.
            List<RetornoQuizInterativoExtrato> lstRetorno = this.ExecuteDataTable("SelectExtratoQuizInterativoApp", this.ListaParametros).ToList<RetornoQuizInterativoExtrato>();

            // This instance is replaced by the result of the next statement.
            ExtratoDTO extrato = new ExtratoDTO();

            // Only the first phase found is kept, with the phase grade from its first row. If no
            // rows come back an empty statement is returned.
            extrato = lstRetorno.Select(s => new ExtratoDTO
            {
                Fase = s.Fase,
                Nota = s.NotaFase
            })
            .GroupBy(g => g.Fase)
            .Select(s => s.First())
            .FirstOrDefault() ?? new ExtratoDTO();

            // Questions are grouped by their text, and each keeps the grade from its first row:
            // rows (A, 5), (A, 7), (B, 3) give A = 5 and B = 3. Rows of every phase returned are
            // included, not only the phase kept above.
            extrato.ListaExtratoDetalhado = lstRetorno.Select(s => new ExtratoDetalhadoDTO
            {
                Pergunta = s.Pergunta,
                Nota = s.NotaPergunta
            })
            .GroupBy(g => g.Pergunta)
            .Select(s => s.First())
            .ToList();

            return extrato;
        }


        /// <summary>
        /// Any failure is turned into a failed result with a fixed message rather than thrown, so
        /// callers must check Sucesso. The procedure runs on the caller's context, inside its
        /// transaction.
        /// </summary>
        public Retorno InsertCalculoNotaQuizInterativo(SydeRo.Context context, int IdQuizInterativo)
        {
            Retorno retorno = new Retorno();
            try
            {
                this.ListaParametros = new List<SqlParameter>();
                this.ListaParametros.Add(new SqlParameter("@IdQuizInterativo", IdQuizInterativo));

                // The name in the command text must match the SqlParameter name added above,
                // because the parameters are bound by name.
                context.Database.ExecuteSqlCommand("EXEC InsertCalculoNotaQuizInterativo @IdQuizInterativo", this.ListaParametros.ToArray());

                retorno.Sucesso = true;
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The exception detail is not kept; the caller only sees this fixed message.
                retorno.Mensagem = "Ocorreu um erro ao salvar o quiz!";
            }
            return retorno;
        }


        /// <summary>
        /// Loads a company's theme for a user, then runs a second query for the theme's images.
        /// Phases are grouped by Id. Each phase's IdStatus then decides what it gets: the question
        /// tree (2), a per-question grade statement (1) or empty lists (3).
        /// </summary>
        public TemaDTO SelectQuizInterativoApp(int IdEmpresa, int IdUsuario, string caminhoQuizInterativo)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            // At least one row is needed, because the theme is read from the first row and its
            // properties are set straight after.
            List<RetornoQuizInterativoApp> lstRetorno = this.ExecuteDataTable("SelectQuizInterativoApp", this.ListaParametros).ToList<RetornoQuizInterativoApp>();

            // This instance is replaced by the first grouped theme below.
            TemaDTO tpTemaRetorno = new TemaDTO();

            //Carregar Tema
            tpTemaRetorno = lstRetorno.Select(s => new TemaDTO
            {
                Id = s.IdTema,
                Descricao = s.Tema
            })
            .GroupBy(g => g.Descricao)
            .Select(s => s.First())
            .FirstOrDefault();

            //Carregar Fases
            tpTemaRetorno.ListaFase = lstRetorno.Select(s => new FaseDTO
            {
                Id = s.IdFase,
                Nome = s.Fase,
                Ordem = s.OrdemFase,
                UrlVideo = s.UrlVideo,
                IdStatus = s.IdStatusFase,
                DataRealizacao = s.DataRealizacao,
                Nota = s.Nota
            })
            .GroupBy(g => g.Id)
            .Select(s => s.First())
            .ToList();

            //Imagem tema
            this.ListaParametros = new List<SqlParameter>();
            // The image query uses the theme Id, so it can only run after the theme has been
            // loaded. caminhoQuizInterativo is passed to the procedure unchanged as
            // @CaminhoImagem.
            this.ListaParametros.Add(new SqlParameter("@IdTema", tpTemaRetorno.Id));
            this.ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoQuizInterativo));

            List<ImagemTemaDTO> lstRetornoImagemTema = this.ExecuteDataTable("SelectImagemTema", this.ListaParametros).ToList<ImagemTemaDTO>();

            tpTemaRetorno.ListaImagemTema = lstRetornoImagemTema;


            //Regras de quando não tiver conteúdo - status fase pode retornar em branco se já concluiu fase OU estiver em branco
            foreach (FaseDTO item in tpTemaRetorno.ListaFase)
            {
                // Status values other than 1, 2 and 3 reach the default branch and leave
                // ListaPergunta and ListaExtratoDetalhado unassigned.
                switch (item.IdStatus)
                {
                    case 2:

                        // In the status 2 tree, questions are grouped by Descricao, answers and
                        // matched answers by Nome, and sub-questions by Descricao. The first row
                        // of each group supplies the remaining fields.
                        item.ListaExtratoDetalhado = new List<ExtratoDetalhadoDTO>();

                        //Carregar Perguntas
                        item.ListaPergunta = lstRetorno.Where(w => w.IdFase == item.Id)
                            .Select(s => new PerguntaDTO
                            {
                                Id = s.IdPergunta,
                                Descricao = s.Pergunta,
                                Ordem = s.OrdemPergunta,
                                UrlImagem = s.ImagemPergunta,
                                IdPosicao = s.IdPosicaoPergunta,
                                IdTipo = s.IdTipoPergunta,
                                ProximaPergunta = s.ProximaPergunta
                            })
                            .GroupBy(g => g.Descricao)
                            .Select(s => s.First())
                            .ToList();

                        // Each question scans the full row list again. A row whose answer,
                        // matched-answer or sub-question Id is 0 holds no item of that kind, so
                        // the != 0 filters keep it out of that list.
                        foreach (PerguntaDTO listaPergunta in item.ListaPergunta)
                        {
                            //Carregar Respostas
                            listaPergunta.ListaResposta = lstRetorno.Where(w => w.IdPergunta == listaPergunta.Id && w.IdRespostaPergunta != 0)
                                .Select(s => new RespostaDTO
                                {
                                    Id = s.IdRespostaPergunta,
                                    Nome = s.RespostaPergunta,
                                    Valor = s.ValorRespostaPergunta,
                                    UrlImagem = s.ImagemRespostaPergunta,
                                    IdPergunta = listaPergunta.Id
                                })
                                .GroupBy(g => g.Nome)
                                .Select(s => s.First())
                                .ToList();

                            //Carregar Respostas Casadas
                            listaPergunta.ListaRespostaCasada = lstRetorno.Where(w => w.IdPergunta == listaPergunta.Id && w.IdRespostaCasada != 0)
                                .Select(s => new RespostaCasadaDTO
                                {
                                    Id = s.IdRespostaCasada,
                                    Nome = s.RespostaCasada,
                                    Valor = s.ValorRespostaCasada,
                                    Ordem = s.OrdemRespostaCasada,
                                    IdPergunta = listaPergunta.Id
                                })
                                .GroupBy(g => g.Nome)
                                .Select(s => s.First())
                                .ToList();

                            //Carregar SubPerguntas
                            listaPergunta.ListaSubPergunta = lstRetorno.Where(w => w.IdPergunta == listaPergunta.Id && w.IdSubPergunta != 0)
                                .Select(s => new SubPerguntaDTO
                                {
                                    Id = s.IdSubPergunta,
                                    Descricao = s.SubPergunta,
                                    Ordem = s.OrdemSubPergunta,
                                    IdPergunta = listaPergunta.Id
                                })
                                .GroupBy(g => g.Descricao)
                                .Select(s => s.First())
                                .ToList();

                            // Sub-question answers are filtered only by sub-question Id, with no
                            // zero-Id check. Each answer records both the parent question Id and
                            // its own sub-question Id.
                            foreach (SubPerguntaDTO listaSubPergunta in listaPergunta.ListaSubPergunta)
                            {
                                //Carregar Respostas SubPergunta
                                listaSubPergunta.ListaResposta = lstRetorno.Where(w => w.IdSubPergunta == listaSubPergunta.Id)
                                .Select(s => new RespostaDTO
                                {
                                    Id = s.IdRespostaSubPergunta,
                                    Nome = s.RespostaSubPergunta,
                                    Valor = s.ValorRespostaSubPergunta,
                                    UrlImagem = s.ImagemRespostaSubPergunta,
                                    IdPergunta = listaPergunta.Id,
                                    IdSubPergunta = s.IdSubPergunta
                                }).GroupBy(g => g.Nome)
                                .Select(s => s.First())
                                .ToList();
                            }
                        }

                        break;

                    // Status 1 phases get no questions. Their statement lists each question of the
                    // phase once, graded with NotaPerguntaRespondida from its first row, rather
                    // than the NotaPergunta used by SelectExtratoQuizInterativoApp.
                    case 1:
                        item.ListaPergunta = new List<PerguntaDTO>();

                        //Extrato Detalhado - Perguntas
                        item.ListaExtratoDetalhado = lstRetorno.Where(w => w.IdFase == item.Id)
                            .Select(s => new ExtratoDetalhadoDTO
                            {
                                Pergunta = s.Pergunta,
                                Nota = s.NotaPerguntaRespondida
                            })
                            .GroupBy(g => g.Pergunta)
                            .Select(s => s.First())
                            .ToList();
                        break;

                    // Status 3 phases get both lists set to empty rather than left null.
                    case 3:

                        item.ListaPergunta = new List<PerguntaDTO>();

                        item.ListaExtratoDetalhado = new List<ExtratoDetalhadoDTO>();

                        break;

                    default:
                        break;
                }
            }

            return tpTemaRetorno;
        }
    }
}

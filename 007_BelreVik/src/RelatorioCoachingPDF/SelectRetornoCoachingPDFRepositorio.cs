/*
 * SelectRetornoCoachingPDF sends @IdAvaliacao to ExecuteDataTable, converts the table into
 * SelectRetornoCoachingPDF rows and hands them to PreencherCoachingPDF. PreencherCoachingPDF can
 * also be called directly with rows already loaded. Each row is placed by its Ordem and IdPasso.
 * Step 3 rows fill the PosQues answer slots, and other rows with Ordem 1 to 14 fill the numbered
 * question and score slots.
 */
using SydeRo;
using QualeMex.RelatorioCoachingPDF;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.RelatorioCoachingPDF
{
    /// <summary>
    /// Builds the flat RetornoSelsaraPromotorPDF model that holds one coaching evaluation.
    /// </summary>
    public class SelectRetornoCoachingPDFRepositorio : BaseRepositorio<BaseEntidade>
    {
        public RetornoSelsaraPromotorPDF SelectRetornoCoachingPDF(int IdAvaliacao)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", IdAvaliacao));
            var lista = ExecuteDataTable("SelectRetornoCoachingPDF", ListaParametros);
            List<SelectRetornoCoachingPDF> cp = lista.ToList<SelectRetornoCoachingPDF>();

            return PreencherCoachingPDF(cp);
        }
        public RetornoSelsaraPromotorPDF PreencherCoachingPDF(List<SelectRetornoCoachingPDF> selectRetornoCoachingPD)
        {
            var relatorio = new RetornoSelsaraPromotorPDF();

            // Walks over a copy of the list. When two rows map to the same slot, the later row's
            // values overwrite the earlier ones.
            foreach (var item in selectRetornoCoachingPD.ToList())
            {
                // The row with Ordem 1 outside step 3 also supplies the header fields (branch,
                // people, client, signatures, note, date). If no such row exists, those fields
                // keep their defaults.
                if (item.Ordem == 1 && item.IdPasso != 3)
                {
                    relatorio.Filial = item.Filial;
                    relatorio.Superior = item.Superior;
                    relatorio.Subordinado = item.Subordinado;
                    // Sums Nota over every row passed in, step 3 rows included, not only the
                    // scored questions. For example, scores 2, 3 and 5 give a total of 10, stored
                    // as its string form.
                    relatorio.NotaTotal = selectRetornoCoachingPD.Select(s => s.Nota).Sum().ToString();
                    relatorio.Observacao = item.Observacao;
                    relatorio.DataInclusao = item.DataInclusao;
                    relatorio.AssSupervisor = item.AssSupervisor;
                    relatorio.AssPromotor = item.AssPromotor;
                    relatorio.Cliente = item.Cliente;
                    relatorio.Ques1 = item.NomeQuestionario;
                    relatorio.NotaQues1 = item.Nota.ToString();
                }
                // Ordem 2 to 14 outside step 3 only set the matching QuesN name and NotaQuesN
                // score. A row with an Ordem above 14 fills nothing.
                if (item.Ordem == 2 && item.IdPasso != 3)
                {
                    relatorio.Ques2 = item.NomeQuestionario;
                    relatorio.NotaQues2 = item.Nota.ToString();
                }
                if (item.Ordem == 3 && item.IdPasso != 3)
                {
                    relatorio.Ques3 = item.NomeQuestionario;
                    relatorio.NotaQues3 = item.Nota.ToString();
                }
                if (item.Ordem == 4 && item.IdPasso != 3)
                {
                    relatorio.Ques4 = item.NomeQuestionario;
                    relatorio.NotaQues4 = item.Nota.ToString();
                }
                if (item.Ordem == 5 && item.IdPasso != 3)
                {
                    relatorio.Ques5 = item.NomeQuestionario;
                    relatorio.NotaQues5 = item.Nota.ToString();
                }
                if (item.Ordem == 6 && item.IdPasso != 3)
                {
                    relatorio.Ques6 = item.NomeQuestionario;
                    relatorio.NotaQues6 = item.Nota.ToString();
                }
                if (item.Ordem == 7 && item.IdPasso != 3)
                {
                    relatorio.Ques7 = item.NomeQuestionario;
                    relatorio.NotaQues7 = item.Nota.ToString();
                }
                if (item.Ordem == 8 && item.IdPasso != 3)
                {
                    relatorio.Ques8 = item.NomeQuestionario;
                    relatorio.NotaQues8 = item.Nota.ToString();
                }
                if (item.Ordem == 9 && item.IdPasso != 3)
                {
                    relatorio.Ques9 = item.NomeQuestionario;
                    relatorio.NotaQues9 = item.Nota.ToString();
                }
                if (item.Ordem == 10 && item.IdPasso != 3)
                {
                    relatorio.Ques10 = item.NomeQuestionario;
                    relatorio.NotaQues10 = item.Nota.ToString();
                }
                if (item.Ordem == 11 && item.IdPasso != 3)
                {
                    relatorio.Ques11 = item.NomeQuestionario;
                    relatorio.NotaQues11 = item.Nota.ToString();
                }
                if (item.Ordem == 12 && item.IdPasso != 3)
                {
                    relatorio.Ques12 = item.NomeQuestionario;
                    relatorio.NotaQues12 = item.Nota.ToString();
                }
                if (item.Ordem == 13 && item.IdPasso != 3)
                {
                    relatorio.Ques13 = item.NomeQuestionario;
                    relatorio.NotaQues13 = item.Nota.ToString();
                }
                if (item.Ordem == 14 && item.IdPasso != 3)
                {
                    relatorio.Ques14 = item.NomeQuestionario;
                    relatorio.NotaQues14 = item.Nota.ToString();
                }
                // Step 3 rows carry a text Resposta instead of a score, and only Ordem 1 to 3 are
                // kept. A step 3 row with a higher Ordem is dropped.
                if (item.Ordem == 1 && item.IdPasso == 3)
                {
                    relatorio.PosQues1 = item.NomeQuestionario;
                    relatorio.ResPosQues1 = item.Resposta;
                }
                if (item.Ordem == 2 && item.IdPasso == 3)
                {
                    relatorio.PosQues2 = item.NomeQuestionario;
                    relatorio.ResPosQues2 = item.Resposta;
                }
                if (item.Ordem == 3 && item.IdPasso == 3)
                {
                    relatorio.PosQues3 = item.NomeQuestionario;
                    relatorio.ResPosQues3 = item.Resposta;
                }
            }
            // An empty list returns a report with every field left at its default.
            return relatorio;
        }
    }
}

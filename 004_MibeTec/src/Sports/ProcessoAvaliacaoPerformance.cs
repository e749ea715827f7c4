/*
 * Saves a performance evaluation, its students and each student's indicators inside one database
 * transaction. Processo inserts the evaluation header, then walks the students, inserting each
 * student row followed by that student's indicators. Generated ids pass downward through
 * IdAvaliacaoPerformance and IdAvaliacaoPerformanceAluno, so each child insert has to run right
 * after its parent's. A step that sets Retorno.Sucesso to false causes a rollback; otherwise the
 * transaction commits, with Retorno.Mensagem holding the message of the last successful insert.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;

using MibeTec.Clientes;
using MibeTec.Global;
using MibeTec.Sports;
using SydeRo;
using QualeMex.Clientes;
using QualeMex.Global;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Sports;
using ZenraVel.Retornos;


using System;
using System.Data.Entity;
using System.Globalization;
using static System.Net.Mime.MediaTypeNames;
using Syncfusion.DocIO.DLS;
using Google.Apis.Util.Store;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using System.Web;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using System.Net.Mime;
using MibeTec.Erros;
using QualeMex.Sports;
using Event = Google.Apis.Calendar.v3.Data.Event;

using EventDateTime = Google.Apis.Calendar.v3.Data.EventDateTime;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;

namespace MibeTec.Sports
{
    public class ProcessoAvaliacaoPerformance : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }      
        /// <summary>
        /// Set from the header insert and copied into every student row.
        /// </summary>
        public int IdAvaliacaoPerformance { get; set; }
        /// <summary>
        /// Holds the id of the student inserted most recently, so it is valid only while that
        /// student's indicators are being inserted.
        /// </summary>
        public int IdAvaliacaoPerformanceAluno { get; set; }



        private AvaliacaoPerformanceDTO AvaliacaoPerformance { get; set; }


       /// <summary>
       /// Always reads 0, and the setter discards assignments.
       /// </summary>
       public override int IdIndicador 
        {
            get => 0;
            set { }
        }

        /// <summary>
        /// Returns the current time on each read; assignments are ignored.
        /// </summary>
        public override DateTime DataReferencia
        {
            get => DateTime.Now;
            set { }
        }

        public ProcessoAvaliacaoPerformance(AvaliacaoPerformanceDTO avaliacaoPerformance)
        {
            AvaliacaoPerformance = avaliacaoPerformance;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
          
        }

        /// <summary>
        /// Every insert gets this context, so all writes share the transaction. Success is never
        /// set to true here, so a run with no failures keeps the Sucesso value the caller passed
        /// in.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var contexto = new Context())
            {
              
                using (DbContextTransaction dbContextTransaction = contexto.Database.BeginTransaction())
                {
                    
                    InsertAvaliacaoPerformance(contexto, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return;
                    }

                    InsertAvaliacaoPerformanceAluno(contexto, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return;
                    }
                    
                    dbContextTransaction.Commit();

                }
            }
        }

        /// <summary>
        /// On success only the message and the new id are taken; Sucesso is left as it was.
        /// </summary>
        private void InsertAvaliacaoPerformance(Context context,Retorno retorno)
        {
            Retorno<int> retornoInsertAvaliacaoPerformance = new AvaliacaoPerformanceBusiness().InsertAvaliacaoPerformance(context, AvaliacaoPerformance);
            
             if (!retornoInsertAvaliacaoPerformance.Sucesso)
             {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsertAvaliacaoPerformance.Mensagem;               
                return;
             }

            retorno.Mensagem = retornoInsertAvaliacaoPerformance.Mensagem;           
            IdAvaliacaoPerformance = retornoInsertAvaliacaoPerformance.Data;
        }

        private void InsertAvaliacaoPerformanceAluno(Context context, Retorno retorno)
        {            
                // An empty student list inserts no students and leaves retorno as it was.
                foreach (var item in AvaliacaoPerformance.ListaAvaliacaoPerformanceAluno)
                {
                    item.IdAvaliacaoPerformance = IdAvaliacaoPerformance;
                    Retorno<int> retornosAvaliacaoPerformanceAluno = new AvaliacaoPerformanceAlunoBusiness().InsertAvaliacaoPerformanceAluno(context, item);

                            if (!retornosAvaliacaoPerformanceAluno.Sucesso)
                            {
                                retorno.Sucesso = false;
                                retorno.Mensagem = retornosAvaliacaoPerformanceAluno.Mensagem;
                              return;
                            }

                            retorno.Mensagem = retornosAvaliacaoPerformanceAluno.Mensagem;
                            IdAvaliacaoPerformanceAluno = retornosAvaliacaoPerformanceAluno.Data;


                        // Indicators are inserted right after their student so that
                        // IdAvaliacaoPerformanceAluno still refers to that student.
                        InsertAvaliacaoPerformanceAlunoIndicador(context,  retorno, item);
                        // The indicator method reports only through retorno, so this check stops
                        // the remaining students after a failed indicator.
                        if (!retorno.Sucesso)
                        {
                            return;
                        }

                    

                }
            
        }

        
        /// <summary>
        /// Tags each indicator with the current student id and inserts it, stopping at the first
        /// failure; the rollback happens in Processo on return.
        /// </summary>
        private void InsertAvaliacaoPerformanceAlunoIndicador(Context context, Retorno retorno,AvaliacaoPerformanceAlunoDTO avaliacaoPerformanceAluno)
        {
            foreach (var item in avaliacaoPerformanceAluno.ListaAvaliacaoPerformanceAlunoIndicador)
            {
                item.IdAvaliacaoPerformanceAluno = IdAvaliacaoPerformanceAluno;
                Retorno<int> retornoAtualizacaoBuscaFluxoCaixaDiario = new AvaliacaoPerformanceAlunoIndicadorBusiness().InsertAvaliacaoPerformanceAlunoIndicador(context, item);
                if (!retornoAtualizacaoBuscaFluxoCaixaDiario.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoAtualizacaoBuscaFluxoCaixaDiario.Mensagem;
                    return;
                }
                retorno.Mensagem = retornoAtualizacaoBuscaFluxoCaixaDiario.Mensagem;
            }
        }
    }
}

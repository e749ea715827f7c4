/*
 * Saves a Quadra and its images in one transaction. Processo saves the Quadra through
 * QuadraBusiness.InsertUpdateQuadra, keeps the returned id in IdQuadra, then inserts every image
 * tagged with that id. A failed step sets Retorno.Sucesso to false and rolls back; otherwise the
 * transaction commits, carrying the message of the last successful call.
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
    public class ProcessoInsertUpdateQuadra : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }      
        /// <summary>
        /// Filled from the Quadra save and copied onto every image, so images can only be inserted
        /// after it.
        /// </summary>
        public int IdQuadra { get; set; }
      
        private QuadraDTO Quadra { get; set; }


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

        public ProcessoInsertUpdateQuadra(QuadraDTO quadra)
        {
            Quadra = quadra;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
          
        }

        /// <summary>
        /// Both steps get the same context and so share the transaction.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var contexto = new Context())
            {              
                using (DbContextTransaction dbContextTransaction = contexto.Database.BeginTransaction())
                {
                    
                    InsertQuadra(contexto, retorno);
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return;
                    }

                    InsertQuadraImagem(contexto, retorno);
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
        /// On success only the message and the id are taken; Sucesso stays as the caller set it.
        /// </summary>
        private void InsertQuadra(Context context,Retorno retorno)
        {
            Retorno<int> retornoInsertQuadra = new QuadraBusiness().InsertUpdateQuadra(context, Quadra);
            
             if (!retornoInsertQuadra.Sucesso)
             {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsertQuadra.Mensagem;               
                return;
             }

            retorno.Mensagem = retornoInsertQuadra.Mensagem;           
            IdQuadra = retornoInsertQuadra.Data;
        }

        private void InsertQuadraImagem(Context context, Retorno retorno)
        {
            // An empty image list inserts nothing and leaves retorno as it was.
            if (Quadra.ListaQuadraImagem.Count > 0)
            { 
                foreach (var item in Quadra.ListaQuadraImagem)
                {
                    item.IdQuadra = IdQuadra;
                    Retorno<int> retornosQuadraImagem = new QuadraImagemBusiness().InsertQuadraImagem(context, item);

                            // Stops at the first failed image; images already inserted are undone
                            // by the rollback in Processo.
                            if (!retornosQuadraImagem.Sucesso)
                            {
                                retorno.Sucesso = false;
                                retorno.Mensagem = retornosQuadraImagem.Mensagem;
                              return;
                            }
                            retorno.Mensagem = retornosQuadraImagem.Mensagem;
                }
            }
        }
    }
}

/*
 * Records an EPI media answer and its questionnaire answers as one unit. Processo first checks the
 * GUID: one already stored ends the call with success and the existing record's Id, so a repeated
 * submission inserts nothing. Otherwise it opens a transaction, inserts the answer header through
 * RespostaMidiaEPIBusiness and keeps its Id in IdRespostaMidiaEPI. It then inserts each
 * questionnaire answer against that Id, rolls back on the first failure and commits at the end.
 * Each saved answer also updates the stock item's status through a separate context.
 */
using QualeMex.EPIs;
using SydeRo;
using System;
using System.Data.Entity;
using System.Linq;
using ZenraVel.Retornos;
using BelreVik.Global;

namespace MibeTec.EPIs
{
    public class ProcessoRespostaMidiaEPI
    {
        /// <summary>
        /// Set either from the existing record when the GUID is known, or from the newly inserted
        /// header. The answer inserts read it, so the header must be saved first.
        /// </summary>
        public int IdRespostaMidiaEPI { get; set; }
        /// <summary>
        /// True only when Processo found the GUID already stored and skipped inserting.
        /// </summary>
        public bool GUIDExistente { get; set; }

        public QualeMex.EPIs.RespostaMidiaEPIDTO RespostaMidiaEPI { get; set; }

        /// <summary>
        /// Hands the image to ImagemFuncionalidadeIndicadorBusiness without passing it this
        /// context. A failure copies that call's message into retorno and rolls the transaction
        /// back.
        /// </summary>
        public Retorno InsertImagemFuncionalidadeIndicador(ImagemFuncionalidadeIndicadorDTO imagem)
        {
            Retorno retorno = new Retorno();

            using (Context context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    Retorno<int> retornoImagem = new ImagemFuncionalidadeIndicadorBusiness().ImagemFuncionalidadeIndicador(imagem);
                    if (!retornoImagem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoImagem.Mensagem;
                        transaction.Rollback();
                    }
                }
            }

            return retorno;
        }

        public Retorno Processo(RespostaMidiaEPIDTO respostaMidiaEPI)
        {
            // Kept on the instance so the DTO, including the IdMidia change below, can be read
            // after the call.
            RespostaMidiaEPI = respostaMidiaEPI;

            Retorno retorno = new Retorno();

            using (Context context = new Context())
            {
                // Checked before the transaction opens. When the GUID is found, the existing Id is
                // returned and GUIDExistente is set, with retorno marked successful.
                if (new GuidRepositorio().ExisteRespostaMidiaEPI(RespostaMidiaEPI.GUID))
                {
                    GuidRepositorio repositorioGuid = new GuidRepositorio();
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    int id = repositorioGuid.SelectRetornaIdRespostaMidiaEPI(RespostaMidiaEPI.GUID);
                    IdRespostaMidiaEPI = id;
                    return retorno;
                }

                using (var transaction = context.Database.BeginTransaction())
                {
                    // An IdMidia of 0 is stored as null, so an answer without media has no media
                    // link.
                    if (RespostaMidiaEPI.IdMidia == 0)
                    {
                        RespostaMidiaEPI.IdMidia = null;
                    }

                    // Both helpers report failure by setting retorno.Sucesso to false. Processo
                    // checks it after each step and rolls back, so nothing this context added in a
                    // failed run is committed.
                    InsertRespostaMidiaEPI(context, RespostaMidiaEPI, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return retorno;
                    }

                    // With an empty answer list nothing more is inserted, retorno stays as the
                    // header step left it, and the header alone is committed.
                    InsertRespostaMidiaEPIQuestionarioResposta(context, RespostaMidiaEPI, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return retorno;
                    }

                    transaction.Commit();
                }
            }
            return retorno;
        }

        private void InsertRespostaMidiaEPI(Context context, RespostaMidiaEPIDTO respostaMidiaEPI, Retorno retorno)
        {
            Retorno<int> retornoRespostaMidiaEPI = new RespostaMidiaEPIBusiness().InsertRespostaMidiaEPI(context, respostaMidiaEPI);
            if (!retornoRespostaMidiaEPI.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoRespostaMidiaEPI.Mensagem;
                return;
            }
            // Reached only on success; this Id becomes the parent key for every questionnaire
            // answer.
            IdRespostaMidiaEPI = retornoRespostaMidiaEPI.Data;
        }

        private void InsertRespostaMidiaEPIQuestionarioResposta(Context context, RespostaMidiaEPIDTO respostaMidiaEPIDTO, Retorno retorno)
        {
            if (respostaMidiaEPIDTO.ListaRespostaMidiaEPIQuestionarioResposta.Any())
            {
                // Answers are inserted in list order. The first failure returns with its message,
                // and Processo then rolls back the header and the answers already added.
                foreach (var respostaMidiaEPIQuestionario in respostaMidiaEPIDTO.ListaRespostaMidiaEPIQuestionarioResposta)
                {
                    Retorno<int> retornoRespostaMidiaEPIQuestionario = new RespostaMidiaEPIQuestionarioRespostaBusiness().InsertRespostaMidiaEPIQuestionarioResposta(context, respostaMidiaEPIQuestionario, IdRespostaMidiaEPI);

                    if (!retornoRespostaMidiaEPIQuestionario.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoRespostaMidiaEPIQuestionario.Mensagem;
                        return;
                    }
                    else if (retornoRespostaMidiaEPIQuestionario.Sucesso)
                    {
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Enviado com Sucesso!";

                        // Runs once per saved answer, so the same stock item is updated as many
                        // times as there are answers.
                        AtualizarStatusEstoqueEPI(respostaMidiaEPIDTO.IdEstoqueEPI);
                        continue;
                    }
                }
            }

        }

        /// <summary>
        /// Sets the stock item's status to 9201 with the current time. It opens its own Context, so
        /// this save is not part of the transaction in Processo and remains even if that
        /// transaction later rolls back. An Id with no row throws here, and this class does not
        /// catch it.
        /// </summary>
        private void AtualizarStatusEstoqueEPI(int Id)
        {
            using (Context context = new Context())
            {
                var estoqueEPI = context.EstoqueEPIs.FirstOrDefault(x => x.Id == Id);

                estoqueEPI.IdTipoStatusEstoqueEPI = 9201;
                estoqueEPI.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }

    }
}

/*
 * Saves a submitted evaluation (avaliação) and builds the reply sent back to the client. Processo
 * treats a GUID already stored for the evaluation type as a resend: it writes nothing, looks up
 * the stored id and returns result data for it. Otherwise it inserts everything in one
 * transaction. That covers the evaluation, its questionnaires and their items, its clients with
 * their own questionnaires and items, and the locations and status some types and companies need.
 * Each child row is keyed by ids that earlier steps store on the instance. After the commit come
 * the grade calculation, emails, per-client scoring and the result selection; their failures reach
 * retorno but no longer undo the saved rows.
 */
using MibeTec.Formularios;
using MibeTec.Global;
using QualeMex.Avaliacoes;
using QualeMex.Formularios;
using QualeMex.Global;
using SydeRo;
using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Game;
using ZenraVel.Retornos;
using BelreVik.Global;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocToPDFConverter;
using Syncfusion.Pdf;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace MibeTec.Avaliacoes
{
    public class ProcessoAvaliacao : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        /// <summary>
        /// Key of the evaluation, set by InsertAvaliacao or by the GUID lookup on a resend; every
        /// child insert and every step after the commit reads it.
        /// </summary>
        public int IdAvaliacao { get; set; }
        /// <summary>
        /// Key of the client row inserted most recently; InsertAvaliacaoClienteQuestionario reads
        /// it, so each client's questionnaires must be inserted right after that client.
        /// </summary>
        public int IdAvaliacaoCliente { get; set; }
        public int IdAvaliacaoItem { get; set; }

        private AvaliacaoDTO Avaliacao { get; set; }

        /// <summary>
        /// Fixed at 0; assigned values are discarded.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }

        /// <summary>
        /// Read as the current clock time on every access; assigned values are discarded.
        /// </summary>
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// Copies executor, evaluated person and evaluation type into the inherited fields that the
        /// scoring and result methods read, and sets adherence to 100.
        /// </summary>
        public ProcessoAvaliacao(AvaliacaoDTO avaliacao)
        {
            Avaliacao = avaliacao;
            IdExecutor = Avaliacao.IdExecutor;
            IdAvaliado = Avaliacao.IdAvaliado;
            IdTipoAvaliacao = Avaliacao.IdTipoAvaliacao;
            Aderencia = 100;
        }

        /// <summary>
        /// Inserts one image and reports the outcome in a fresh Retorno; on failure the message is
        /// copied into it and the transaction is rolled back.
        /// </summary>
        public Retorno InsertAvaliacaoImagem(AvaliacaoImagemDTO avaliacaoImagem)
        {
            Retorno retorno = new Retorno();

            using (Context context = new Context())
            {
                using (DbContextTransaction transaction = context.Database.BeginTransaction())
                {
                    Retorno<int> retornoAvaliacaoImagem = new AvaliacaoImagemBusiness().InsertAvaliacaoImagem(avaliacaoImagem);
                    if (!retornoAvaliacaoImagem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoAvaliacaoImagem.Mensagem;
                        transaction.Rollback();
                        return retorno;
                    }
                }
            }

            return retorno;
        }

        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                // A resend of a stored GUID for this type: no rows are written, GUIDExistente is
                // set and the existing id is fetched, so result data can be built for the stored
                // evaluation.
                if (new GuidRepositorio().ExisteAvaliacao(Avaliacao.GUID, Avaliacao.IdTipoAvaliacao))
                {
                    GuidRepositorio guidRepositorio = new GuidRepositorio();

                    GUIDExistente = true;
                    retorno.Sucesso = true;

                    int idAvaliacao = guidRepositorio.RetornaIdAvaliacao(Avaliacao.GUID, Avaliacao.IdTipoAvaliacao);

                    IdAvaliacao = idAvaliacao;

                    // Type 937 gets the PDV-ideal result and every other type gets the general
                    // one, including types for which the insert path below selects no result at
                    // all.
                    if (Avaliacao.IdTipoAvaliacao == 937)
                    {
                        SelectAvaliacaoPDVIdeal(retorno, Avaliacao.IdEmpresa);
                    }
                    else
                    {
                        SelectAvaliacaoRetornoGeral(retorno, Avaliacao.IdEmpresa);
                    }
                }
                else
                {
                    using (DbContextTransaction transaction = context.Database.BeginTransaction())
                    {
                        // Order matters here: InsertAvaliacao sets IdAvaliacao, and the
                        // questionnaire, client, location and status inserts all use it as their
                        // parent key.
                        InsertAvaliacao(context, Avaliacao, retorno);

                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }

                        // Each helper returns at its first failure with Sucesso set to false;
                        // rolling back discards the evaluation and every child inserted so far.
                        InsertAvaliacaoQuestionario(context, Avaliacao, retorno);

                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }

                        InsertAvaliacaoCliente(context, Avaliacao, retorno);

                        if (!retorno.Sucesso)
                        {
                            transaction.Rollback();
                            return;
                        }

                        // Locations are stored only for type 903.
                        if (Avaliacao.IdTipoAvaliacao == 903)
                        {
                            InsertAvaliacaoLocalizacao(context, Avaliacao, retorno);

                            if (!retorno.Sucesso)
                            {
                                transaction.Rollback();
                                return;
                            }
                        }

                        // Company 62 gets a status row of status type 4 inside the transaction;
                        // its result is not checked, so it cannot trigger the rollback.
                        if (Avaliacao.IdEmpresa == 62)
                        {
                            AvaliacaoStatusDTO avaliacaoStatus = new AvaliacaoStatusDTO();
                            avaliacaoStatus.IdTipoStatusAvaliacao = 4;

                            new AvaliacaoStatusBusiness().InsertAvaliacaoStatus(context, avaliacaoStatus, IdAvaliacao);
                        }

                        // Everything after the commit works on saved data: a failure from here on
                        // sets Sucesso to false and a message, but the evaluation stays stored.
                        transaction.Commit();

                        // The grade calculation runs only for type 901 and relies on the
                        // IdAvaliacao just produced.
                        if (Avaliacao.IdTipoAvaliacao == 901)
                        {
                            CalcularNotaAvaliacao(retorno);
                        }

                        // Companies 3 and 42 get the rupture email, and company 61 gets the
                        // checklist conformity email. A failed send is logged and does not fail
                        // the saved evaluation.
                        try
                        {
                            if (Avaliacao.IdEmpresa == 3 || Avaliacao.IdEmpresa == 42)
                            {
                                new EmailBusiness().SendEmailRupturaSelsara(Avaliacao);
                            }

                            if (Avaliacao.IdEmpresa == 61)
                            {
                                new EmailBusiness().SendEmailConformidadeCheckList(Avaliacao);
                            }
                        }
                        catch (Exception ex)
                        {
                            new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                        }

                        // Makes one scoring call per client; a failure sets Sucesso to false, but
                        // the loop continues with the remaining clients and the later steps still
                        // run.
                        foreach (AvaliacaoClienteDTO avaliacaoCliente in Avaliacao.ListaAvaliacaoCliente)
                        {
                            InsertPontuacaoAvaliacao(retorno, IdAvaliacao, Avaliacao.IdEmpresa, (int)avaliacaoCliente.IdCliente);
                        }

                        // The general result is selected only for types 901 and 902, and the
                        // PDV-ideal result only for 937; any other type leaves retorno.Data
                        // unchanged.
                        if (Avaliacao.IdTipoAvaliacao == 901 || Avaliacao.IdTipoAvaliacao == 902)
                        {
                            SelectAvaliacaoRetornoGeral(retorno, Avaliacao.IdEmpresa);
                        }

                        if (Avaliacao.IdTipoAvaliacao == 937)
                        {
                            SelectAvaliacaoPDVIdeal(retorno, Avaliacao.IdEmpresa);
                        }

                        // Company 62 also gets a new editable form for the saved evaluation; the
                        // outcome of that call is not read.
                        if (Avaliacao.IdEmpresa == 62)
                        {
                            new FormularioEditavel.FormularioEditavelBusiness().InsertNovoFormularioEditavel(IdAvaliacao);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Awards points to the executor for this evaluation and client; the IdAvaliacao parameter
        /// hides the property of the same name inside this method.
        /// </summary>
        private void InsertPontuacaoAvaliacao(Retorno retorno, int IdAvaliacao, int IdEmpresa, int IdCliente)
        {
            Retorno retornoPontuacao = new Game.PontuacaoBusiness().InsertPontuacaoAvaliacao(IdExecutor, IdAvaliacao, IdEmpresa, IdCliente);

            if (!retornoPontuacao.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoPontuacao.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Types other than 901 and 902 go straight to the final indicator 1304. Any type reaches
        /// 1304 only if the calls in the switch succeeded, because a failure there returns early.
        /// </summary>
        private void CalcularPontuacao(Retorno retorno, int IdAvaliacao)
        {
            switch (Avaliacao.IdTipoAvaliacao)
            {
                case 901: // GC
                    CalcularPontuacaoGame(retorno, IdExecutor, 1300, IdAvaliacao); //INDICADOR ENVIO GC
                    if (!retorno.Sucesso) { return; }
                    CalcularPontuacaoGame(retorno, IdAvaliado, 1302, IdAvaliacao); //INDICADOR GC RECEBIDO
                    if (!retorno.Sucesso) { return; }
                    break;
                case 902: // OPERACIONAL
                    CalcularPontuacaoGame(retorno, IdExecutor, 1301, IdAvaliacao); //INDICADOR ENVIO OPERACIONAL
                    if (!retorno.Sucesso) { return; }
                    CalcularPontuacaoGame(retorno, IdExecutor, 1303, IdAvaliacao); //INDICADOR OPERACIONAL RECEBIDO
                    if (!retorno.Sucesso) { return; }
                    break;
            }
            CalcularPontuacaoGame(retorno, IdAvaliado, 1304, IdAvaliacao); //INDICADOR AVALIACAO RECEBIDA
        }

        /// <summary>
        /// Fetches the general result for IdAvaliacao as seen by the executor and puts it into
        /// retorno.Data; on failure Data is left unchanged and the message is copied.
        /// </summary>
        private void SelectAvaliacaoRetornoGeral(Retorno retorno, int IdEmpresa)
        {
            Retorno<AvaliacaoRetornoDTO> retornoAvaliacaoRetorno = new AvaliacaoRetornoBusiness().SelectAvaliacaoRetornoGeral(IdAvaliacao, IdEmpresa, IdExecutor);

            if (!retornoAvaliacaoRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoAvaliacaoRetorno.Mensagem;
                return;
            }

            retorno.Data = retornoAvaliacaoRetorno.Data;
        }

        /// <summary>
        /// Follows the same pattern as SelectAvaliacaoRetornoGeral, but for the PDV-ideal result.
        /// </summary>
        private void SelectAvaliacaoPDVIdeal(Retorno retorno, int IdEmpresa)
        {
            Retorno<AvaliacaoRetornoPDVIdealDTO> retornoAvaliacaoRetorno = new AvaliacaoRetornoBusiness().SelectAvaliacaoPDVIdeal(IdAvaliacao, IdEmpresa, IdExecutor);

            if (!retornoAvaliacaoRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoAvaliacaoRetorno.Mensagem;
                return;
            }

            retorno.Data = retornoAvaliacaoRetorno.Data;
        }

        /// <summary>
        /// Stamps each location with the evaluation key and with the DTO's IdJsonRetorno before
        /// inserting it; the first failure stops the loop.
        /// </summary>
        private void InsertAvaliacaoLocalizacao(Context context, AvaliacaoDTO avaliacao, Retorno retorno)
        {
            foreach (RetornoLocalizacaoUsuarioDTO avaliacaoLocalizacao in avaliacao.ListaAvaliacaoLocalizacao)
            {
                avaliacaoLocalizacao.IdAvaliacao = IdAvaliacao;
                avaliacaoLocalizacao.IdJsonRetorno = avaliacao.IdJsonRetorno;

                Retorno<int> retornoAvaliacaoLocalizacao = new LocalizacaoUsuarioBusiness().InsertAvaliacaoLocalizacaoUsuario(context, avaliacaoLocalizacao);

                if (!retornoAvaliacaoLocalizacao.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoAvaliacaoLocalizacao.Mensagem;
                    return;
                }
            }
        }

        /// <summary>
        /// For each client, inserts the client row, records its key and then inserts that client's
        /// questionnaires. With clients A and B, A's questionnaires are stored while
        /// IdAvaliacaoCliente holds A's key, and only then is it replaced by B's.
        /// </summary>
        private void InsertAvaliacaoCliente(Context context, AvaliacaoDTO avaliacao, Retorno retorno)
        {
            foreach (AvaliacaoClienteDTO avaliacaoCliente in avaliacao.ListaAvaliacaoCliente)
            {
                Retorno<int> retornoAvaliacaoCliente = new AvaliacaoClienteBusiness().InsertAvaliacaoCliente(context, avaliacaoCliente, IdAvaliacao);
                if (!retornoAvaliacaoCliente.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoAvaliacaoCliente.Mensagem;
                    return;
                }
                IdAvaliacaoCliente = retornoAvaliacaoCliente.Data;

                InsertAvaliacaoClienteQuestionario(context, avaliacaoCliente, retorno);
                if (!retorno.Sucesso) { return; }
            }
        }

        /// <summary>
        /// Inserts evaluation-level questionnaires under IdAvaliacao and hands each new
        /// questionnaire key straight to its items; a null item list is skipped.
        /// </summary>
        private void InsertAvaliacaoQuestionario(Context context, AvaliacaoDTO avaliacao, Retorno retorno)
        {
            foreach (AvaliacaoQuestionarioDTO avaliacaoQuestionario in avaliacao.ListaAvaliacaoQuestionario)
            {
                Retorno<int> retornoAvaliacaoQuestionario = new AvaliacaoQuestionarioBusiness().InsertAvaliacaoQuestionario(context, avaliacaoQuestionario, IdAvaliacao);

                if (!retornoAvaliacaoQuestionario.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoAvaliacaoQuestionario.Mensagem;
                    return;
                }

                if (avaliacaoQuestionario.ListaAvaliacaoQuestionarioItem != null)
                {
                    InsertAvaliacaoQuestionarioItem(context, avaliacaoQuestionario, retorno, retornoAvaliacaoQuestionario.Data);
                    if (!retorno.Sucesso) { return; }
                }
            }
        }

        /// <summary>
        /// Inserts the items under the questionnaire key passed in and stops at the first failure;
        /// an empty list inserts nothing.
        /// </summary>
        private void InsertAvaliacaoQuestionarioItem(Context context, AvaliacaoQuestionarioDTO avaliacaoClienteQuestionario, Retorno retorno, int idAvaliacaoClienteQuestionario)
        {
            if (avaliacaoClienteQuestionario.ListaAvaliacaoQuestionarioItem.Any())
            {
                foreach (AvaliacaoQuestionarioItemDTO avaliacaoClienteQuestionarioItem in avaliacaoClienteQuestionario.ListaAvaliacaoQuestionarioItem)
                {
                    Retorno<int> retornoAvaliacaoClienteQuestionarioItem = new AvaliacaoQuestionarioItemBusiness().InsertAvaliacaoQuestionarioItem(context, avaliacaoClienteQuestionarioItem, idAvaliacaoClienteQuestionario);
                    if (!retornoAvaliacaoClienteQuestionarioItem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoAvaliacaoClienteQuestionarioItem.Mensagem;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// IdAvaliacao is replaced with the new key only on success; on failure it keeps its
        /// previous value and the caller rolls back.
        /// </summary>
        private void InsertAvaliacao(Context context, AvaliacaoDTO avaliacao, Retorno retorno)
        {
            Retorno<int> retornoAvaliacao = new AvaliacaoBusiness().InsertAvaliacao(context, avaliacao);

            if (!retornoAvaliacao.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoAvaliacao.Mensagem;
                return;
            }

            IdAvaliacao = retornoAvaliacao.Data;
        }

        /// <summary>
        /// Public; it reads only IdAvaliacao and IdExecutor, so both must be set before it is
        /// called.
        /// </summary>
        public void CalcularNotaAvaliacao(Retorno retorno)
        {
            Retorno retornoCalculoNota = new AvaliacaoBusiness().InsertCalculoNotaAvaliacao(IdAvaliacao, IdExecutor);
            if (!retornoCalculoNota.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoCalculoNota.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Client questionnaires are keyed by both the evaluation and the current client, which is
        /// why InsertAvaliacaoCliente calls this right after setting IdAvaliacaoCliente; each new
        /// questionnaire key goes straight to its items.
        /// </summary>
        private void InsertAvaliacaoClienteQuestionario(Context context, AvaliacaoClienteDTO avaliacaoCliente, Retorno retorno)
        {
            if (avaliacaoCliente.ListaAvaliacaoClienteQuestionario.Any())
            {
                foreach (AvaliacaoClienteQuestionarioDTO avaliacaoClienteQuestionario in avaliacaoCliente.ListaAvaliacaoClienteQuestionario)
                {
                    Retorno<int> retornoAvaliacaoClienteQuestionario = new AvaliacaoClienteQuestionarioBusiness().InsertAvaliacaoClienteQuestionario(context, avaliacaoClienteQuestionario, IdAvaliacao, IdAvaliacaoCliente);

                    if (!retornoAvaliacaoClienteQuestionario.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoAvaliacaoClienteQuestionario.Mensagem;
                        return;
                    }

                    if (avaliacaoClienteQuestionario.ListaAvaliacaoClienteQuestionarioItem != null)
                    {
                        InsertAvaliacaoClienteQuestionarioItem(context, avaliacaoClienteQuestionario, retorno, retornoAvaliacaoClienteQuestionario.Data);
                        if (!retorno.Sucesso) { return; }
                    }
                }
            }
        }

        /// <summary>
        /// Works like InsertAvaliacaoQuestionarioItem, but for the items of a client questionnaire.
        /// </summary>
        private void InsertAvaliacaoClienteQuestionarioItem(Context context, AvaliacaoClienteQuestionarioDTO avaliacaoClienteQuestionario, Retorno retorno, int idAvaliacaoClienteQuestionario)
        {
            if (avaliacaoClienteQuestionario.ListaAvaliacaoClienteQuestionarioItem.Any())
            {
                foreach (AvaliacaoClienteQuestionarioItemDTO avaliacaoClienteQuestionarioItem in avaliacaoClienteQuestionario.ListaAvaliacaoClienteQuestionarioItem)
                {
                    Retorno<int> retornoAvaliacaoClienteQuestionarioItem = new AvaliacaoClienteQuestionarioItemBusiness().InsertAvaliacaoQuestionarioItem(context, avaliacaoClienteQuestionarioItem, idAvaliacaoClienteQuestionario);
                    if (!retornoAvaliacaoClienteQuestionarioItem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoAvaliacaoClienteQuestionarioItem.Mensagem;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// This and the three methods below each award one kind of points only for company 8 and do
        /// nothing for any other company; the results are not checked.
        /// </summary>
        private void VerificaGameficationCheckInHorario(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            Game.PontuacaoBusiness Pontuacao = new Game.PontuacaoBusiness();

            if (IdEmpresa == 8)
            {                
                Pontuacao.InsertPontuacaoCheckInHorario( IdUsuario,  IdEmpresa,  IdTipoIndicadorGamefication); //GAMEFICATION SUPERVISOR

            }
        }
        
        private void VerificaGameficationCheckOutHorario(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            Game.PontuacaoBusiness Pontuacao = new Game.PontuacaoBusiness();

            if (IdEmpresa == 8)
            {                
                Pontuacao.InsertPontuacaoCheckOutHorario( IdUsuario,  IdEmpresa,  IdTipoIndicadorGamefication); //GAMEFICATION SUPERVISOR

            }
        }
        
        private void VerificaGameficationEntregaBrinde(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            Game.PontuacaoBusiness Pontuacao = new Game.PontuacaoBusiness();

            if (IdEmpresa == 8)
            {                
                Pontuacao.InsertPontuacaoBrindeEntregue( IdUsuario,  IdEmpresa,  IdTipoIndicadorGamefication); //GAMEFICATION PROMOTER

            }
        }
        
        private void VerificaGameficationUniformizada(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            Game.PontuacaoBusiness Pontuacao = new Game.PontuacaoBusiness();

            if (IdEmpresa == 8)
            {                
                Pontuacao.InsertPontuacaoUniformizada( IdUsuario,  IdEmpresa,  IdTipoIndicadorGamefication); //GAMEFICATION PROMOTER

            }
        }
    }
}

/*
 * Saves one evaluation submitted from the web or app into the database: the incoming
 * AvaliacaoWebDTO is mapped onto an AvaliacaoDTO, and the evaluation, its questionnaires and its
 * clients are inserted in one transaction. Each insert step writes any failure into a shared
 * Retorno; Processo checks it after each step and rolls back on the first failure. Steps share
 * state through instance fields: the evaluation insert stores IdAvaliacao, and the per-client
 * insert stores IdAvaliacaoCliente, which later inserts read as parent keys. Helpers for scores,
 * return queries, locations and gamification follow the same Retorno pattern and rely on
 * IdAvaliacao already being set.
 */
using MibeTec.Global;
using SydeRo;
using System;
using System.Linq;
using QualeMex.Avaliacoes;
using ZenraVel.Retornos;
using MibeTec.Game;

namespace MibeTec.Avaliacoes
{
    /// <summary>
    /// An instance carries the source DTO and the ids generated while saving it, so it serves one
    /// submission; later steps read ids that earlier steps wrote into its fields.
    /// </summary>
    public class ProcessoAvaliacaoWeb
    {
        public int IdJsonRetorno { get; set; }

        /// <summary>
        /// Written by InsertAvaliacao from the header insert and read by every child insert and by
        /// the score and return lookups as the parent key, so it holds its default 0 until Processo
        /// has inserted the header.
        /// </summary>
        public int IdAvaliacao { get; set; }

        /// <summary>
        /// Overwritten for each client in InsertAvaliacaoCliente just before that client's
        /// questionnaires are inserted, so InsertAvaliacaoClienteQuestionario always sees the id of
        /// the client currently in the loop.
        /// </summary>
        public int IdAvaliacaoCliente { get; set; }

        public int IdAvaliacaoItem { get; set; }

        /// <summary>
        /// Built in Processo from AvaliacaoWeb; it is the object handed to the insert helpers.
        /// </summary>
        private AvaliacaoDTO Avaliacao { get; set; }

        /// <summary>
        /// Source data supplied to the constructor; Processo and the status insert read from it.
        /// </summary>
        private AvaliacaoWebDTO AvaliacaoWeb { get; set; }

        public int IdAvaliado { get { return 0; } set { } }

        public int IdTipoAvaliacao { get { return 0; } set { } }

        public int Aderencia { get { return 0; } set { } }

        public int IdExecutor { get { return 0; } set { } }

        public int IdIndicador { get { return 0; } set { } }

        public DateTime DataReferencia { get { return DateTime.Now; } set { } }

        public void ValidarProcesso(Retorno retorno)
        {
        }

        /// <summary>
        /// Runs validation first and only calls Processo if the Retorno still reports success; the
        /// same Retorno object carries any failure message and, on success, the new evaluation id
        /// in Data.
        /// </summary>
        public Retorno Processar()
        {
            var retorno = new Retorno();

            ValidarProcesso(retorno);

            if (!retorno.Sucesso)
                return retorno;

            Processo(retorno);

            if (retorno.Sucesso)
            {
            }

            return retorno;
        }

        /// <summary>
        /// Keeps the submitted DTO for Processo, which does the field-by-field mapping.
        /// </summary>
        public ProcessoAvaliacaoWeb(AvaliacaoWebDTO avaliacao)
        {
            AvaliacaoWeb = avaliacao;
            IdExecutor = avaliacao.IdExecutor;
            IdAvaliado = avaliacao.IdAvaliado;
            IdTipoAvaliacao = avaliacao.IdTipoAvaliacao;
            Aderencia = 100;
        }

        /// <summary>
        /// Maps the web DTO onto an AvaliacaoDTO, then inserts the header, questionnaires and
        /// clients inside one database transaction, in that order. The order matters:
        /// InsertAvaliacao sets IdAvaliacao, which both later steps use as the foreign key.
        /// Example: if the header insert returns 57, every questionnaire and client row is inserted
        /// under evaluation 57, and on success retorno.Data becomes 57.
        /// </summary>
        public Retorno Processo(Retorno retorno)
        {
            Avaliacao = new AvaliacaoDTO();
            Avaliacao.IdDiretoria = AvaliacaoWeb.IdDiretoria;
            Avaliacao.IdRegional = AvaliacaoWeb.IdRegional;
            Avaliacao.IdFilial = AvaliacaoWeb.IdFilial;
            Avaliacao.IdDiretor = AvaliacaoWeb.IdDiretor;
            Avaliacao.IdGerenteRegional = AvaliacaoWeb.IdGerenteRegional;
            Avaliacao.IdGerenteFilial = AvaliacaoWeb.IdGerenteFilial;
            Avaliacao.IdSupervisor = AvaliacaoWeb.IdSupervisor;
            Avaliacao.IdPromotor = AvaliacaoWeb.IdPromotor;
            Avaliacao.IdExecutor = AvaliacaoWeb.IdExecutor;
            Avaliacao.IdCargoExecutor = AvaliacaoWeb.IdCargoExecutor;
            Avaliacao.IdAvaliado = AvaliacaoWeb.IdAvaliado;
            Avaliacao.IdCargoAvaliado = AvaliacaoWeb.IdCargoAvaliado;
            Avaliacao.IdTipoAvaliacao = AvaliacaoWeb.IdTipoAvaliacao;
            Avaliacao.IdTipoSubFuncionalidade = AvaliacaoWeb.IdTipoSubFuncionalidade;
            Avaliacao.IdEmpresa = AvaliacaoWeb.IdEmpresa;
            Avaliacao.Observacao = AvaliacaoWeb.Observacao;
            Avaliacao.Nota = AvaliacaoWeb.Nota;
            Avaliacao.GUID = AvaliacaoWeb.GUID;
            Avaliacao.IdJsonRetorno = AvaliacaoWeb.IdJsonRetorno;
            Avaliacao.VersaoApp = AvaliacaoWeb.VersaoApp;
            Avaliacao.DataEnvio = AvaliacaoWeb.DataEnvio;
            Avaliacao.DataRealizacao = AvaliacaoWeb.DataRealizacao;
            Avaliacao.ListaAvaliacaoCliente = AvaliacaoWeb.ListaAvaliacaoCliente;
            Avaliacao.ListaAvaliacaoQuestionario = AvaliacaoWeb.ListaAvaliacaoQuestionario;
            // Every child list used by the insert steps comes from here;
            // ListaAvaliacaoQuestionario and ListaAvaliacaoCliente are looped with foreach, so
            // they must not be null.
            Avaliacao.ListaAvaliacaoLocalizacao = AvaliacaoWeb.ListaAvaliacaoLocalizacao;

            // The same context is passed to every insert helper so all rows go through the
            // transaction opened below.
            using (Context context = new Context())
            {
                using (var databaseContextTransaction = context.Database.BeginTransaction())
                {
                    // Each helper returns nothing and instead sets retorno.Sucesso to false with a
                    // message, so the check after each call is the only place a failure is
                    // detected.
                    InsertAvaliacao(context, Avaliacao, retorno);
                    if (!retorno.Sucesso)
                    {
                        // Rolling back here discards rows written by earlier steps, so a partly
                        // saved evaluation is never committed.
                        databaseContextTransaction.Rollback();
                        return retorno;
                    }

                    InsertAvaliacaoQuestionario(context, Avaliacao, retorno);
                    if (!retorno.Sucesso)
                    {
                        databaseContextTransaction.Rollback();
                        return retorno;
                    }

                    InsertAvaliacaoCliente(context, Avaliacao, retorno);
                    if (!retorno.Sucesso)
                    {
                        databaseContextTransaction.Rollback();
                        return retorno;
                    }

                    // Commit happens only after all three steps report success.
                    databaseContextTransaction.Commit();

                    // Runs after Commit, so rows written here are not covered by the rollbacks
                    // above; it uses the IdAvaliacao produced by the header insert.
                    if (Avaliacao.IdEmpresa == 62 && Avaliacao.VersaoApp == null)
                    {
                        new AvaliacaoStatusBusiness().InsertAvaliacaoStatus(context, AvaliacaoWeb.AvaliacaoStatus, IdAvaliacao);
                    }
                }
            }

            // Reached only on success; a failure returns earlier from inside the transaction block
            // with the error already in retorno.
            retorno.Data = IdAvaliacao;
            return retorno;
        }

        /// <summary>
        /// Asks the score logic to record points for this evaluation and copies its failure message
        /// into retorno; success leaves retorno unchanged. It uses the IdExecutor property of this
        /// instance.
        /// </summary>
        private void InsertPontuacaoAvaliacao(Retorno retorno, int IdAvaliacao, int IdEmpresa, int IdCliente)
        {
            Retorno retornoResultado = new PontuacaoBusiness().InsertPontuacaoAvaliacao(IdExecutor, IdAvaliacao, IdEmpresa, IdCliente);
            if (!retornoResultado.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoResultado.Mensagem;
                return;
            }
        }

        /// <summary>
        /// On success replaces retorno.Data with the general return data for the current
        /// IdAvaliacao, overwriting any id stored there; on failure copies the message and leaves
        /// Data as it was.
        /// </summary>
        private void SelectAvaliacaoRetornoGeral(Retorno retorno, int IdEmpresa)
        {
            Retorno<AvaliacaoRetornoDTO> retornoResultado = new AvaliacaoRetornoBusiness().SelectAvaliacaoRetornoGeral(this.IdAvaliacao, IdEmpresa, IdExecutor);
            if (!retornoResultado.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoResultado.Mensagem;
                return;
            }

            retorno.Data = retornoResultado.Data;
        }

        /// <summary>
        /// Same pattern as SelectAvaliacaoRetornoGeral, but puts the ideal-point-of-sale result in
        /// retorno.Data.
        /// </summary>
        private void SelectAvaliacaoPDVIdeal(Retorno retorno, int IdEmpresa)
        {
            Retorno<AvaliacaoRetornoPDVIdealDTO> retornoResultado = new AvaliacaoRetornoBusiness().SelectAvaliacaoPDVIdeal(this.IdAvaliacao, IdEmpresa, IdExecutor);
            if (!retornoResultado.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoResultado.Mensagem;
                return;
            }

            retorno.Data = retornoResultado.Data;
        }

        /// <summary>
        /// Stamps each location with the current IdAvaliacao and the evaluation's IdJsonRetorno
        /// before inserting it, so it needs the header to be inserted first; stops at the first
        /// failed insert.
        /// </summary>
        private void InsertAvaliacaoLocalizacao(Context context, AvaliacaoDTO avaliacao, Retorno retorno)
        {
            foreach (var avaliacaoLocalizacao in avaliacao.ListaAvaliacaoLocalizacao)
            {
                avaliacaoLocalizacao.IdAvaliacao = IdAvaliacao;
                avaliacaoLocalizacao.IdJsonRetorno = avaliacao.IdJsonRetorno;

                Retorno<int> retornoInsertAvaliacaoLocalizacaoUsuario = new LocalizacaoUsuarioBusiness().InsertAvaliacaoLocalizacaoUsuario(context, avaliacaoLocalizacao);
                if (!retornoInsertAvaliacaoLocalizacaoUsuario.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoInsertAvaliacaoLocalizacaoUsuario.Mensagem;
                    return;
                }
            }
        }

        /// <summary>
        /// For each client, inserts the client row and then its questionnaires, stopping at the
        /// first failure; rows already written stay in the transaction for the caller to roll back.
        /// </summary>
        private void InsertAvaliacaoCliente(Context context, AvaliacaoDTO avaliacao, Retorno retorno)
        {
            foreach (var avaliacaoCliente in avaliacao.ListaAvaliacaoCliente)
            {
                Retorno<int> retornoInsertAvaliacaoCliente = new AvaliacaoClienteBusiness().InsertAvaliacaoCliente(context, avaliacaoCliente, IdAvaliacao);
                if (!retornoInsertAvaliacaoCliente.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoInsertAvaliacaoCliente.Mensagem;
                    return;
                }

                // Must be stored before the questionnaire call, which reads this field instead of
                // taking the id as an argument. Example: clients inserted as 10 then 11 have their
                // questionnaires linked to 10 and then 11.
                IdAvaliacaoCliente = retornoInsertAvaliacaoCliente.Data;

                // On failure retorno is already set by the callee, so only the loop is left here.
                InsertAvaliacaoClienteQuestionario(context, avaliacaoCliente, retorno);
                if (!retorno.Sucesso)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Inserts each questionnaire under IdAvaliacao and then its items under the id returned
        /// for that questionnaire; the first failure ends the loop.
        /// </summary>
        private void InsertAvaliacaoQuestionario(Context context, AvaliacaoDTO avaliacao, Retorno retorno)
        {
            foreach (var avaliacaoQuestionario in avaliacao.ListaAvaliacaoQuestionario)
            {
                Retorno<int> retornoInsertAvaliacaoQuestionario = new AvaliacaoQuestionarioBusiness().InsertAvaliacaoQuestionario(context, avaliacaoQuestionario, IdAvaliacao);
                if (!retornoInsertAvaliacaoQuestionario.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoInsertAvaliacaoQuestionario.Mensagem;
                    return;
                }
                // A null item list is skipped here because InsertAvaliacaoQuestionarioItem calls
                // Any() on it, which would throw on null.
                if (avaliacaoQuestionario.ListaAvaliacaoQuestionarioItem != null)
                {
                    // The Data of the questionnaire insert is the new questionnaire row id, passed
                    // on as the items' parent key.
                    InsertAvaliacaoQuestionarioItem(context, avaliacaoQuestionario, retorno, retornoInsertAvaliacaoQuestionario.Data);
                    if (!retorno.Sucesso)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The last parameter receives the parent questionnaire row id from the caller; an empty
        /// list inserts nothing and leaves retorno untouched.
        /// </summary>
        private void InsertAvaliacaoQuestionarioItem(Context context, AvaliacaoQuestionarioDTO avaliacaoClienteQuestionario, Retorno retorno, int idAvaliacaoClienteQuestionario)
        {
            if (avaliacaoClienteQuestionario.ListaAvaliacaoQuestionarioItem.Any())
            {
                foreach (var avaliacaoQuestionarioItem in avaliacaoClienteQuestionario.ListaAvaliacaoQuestionarioItem)
                {
                    Retorno<int> retornoInsertAvaliacaoQuestionarioItem = new AvaliacaoQuestionarioItemBusiness().InsertAvaliacaoQuestionarioItem(context, avaliacaoQuestionarioItem, idAvaliacaoClienteQuestionario);
                    if (!retornoInsertAvaliacaoQuestionarioItem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoInsertAvaliacaoQuestionarioItem.Mensagem;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the header row and stores the returned id in IdAvaliacao; on failure IdAvaliacao
        /// keeps its previous value and only retorno is changed.
        /// </summary>
        private void InsertAvaliacao(Context context, AvaliacaoDTO avaliacao, Retorno retorno)
        {
            Retorno<int> retornoInsertAvaliacao = new AvaliacaoBusiness().InsertAvaliacao(context, avaliacao);
            if (!retornoInsertAvaliacao.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsertAvaliacao.Mensagem;
                return;
            }

            IdAvaliacao = retornoInsertAvaliacao.Data;
        }

        /// <summary>
        /// Records the score calculation for IdAvaliacao without a context, so it is not part of
        /// the insert transaction and must run after Processo has set the id.
        /// </summary>
        public void CalcularNotaAvaliacao(Retorno retorno)
        {

            Retorno retornoInsert = new AvaliacaoBusiness().InsertCalculoNotaAvaliacao(IdAvaliacao, IdExecutor);
            if (!retornoInsert.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsert.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Links each client questionnaire to both IdAvaliacao and the current IdAvaliacaoCliente
        /// field; ListaAvaliacaoClienteQuestionario must be non-null, because Any() is called on it
        /// without a null check.
        /// </summary>
        private void InsertAvaliacaoClienteQuestionario(Context context, AvaliacaoClienteDTO avaliacaoCliente, Retorno retorno)
        {
            if (avaliacaoCliente.ListaAvaliacaoClienteQuestionario.Any())
            {
                foreach (var avaliacaoClienteQuestionario in avaliacaoCliente.ListaAvaliacaoClienteQuestionario)
                {
                    Retorno<int> retornoInsertAvaliacaoClienteQuestionario = new AvaliacaoClienteQuestionarioBusiness().InsertAvaliacaoClienteQuestionario(context, avaliacaoClienteQuestionario, IdAvaliacao, IdAvaliacaoCliente);

                    if (!retornoInsertAvaliacaoClienteQuestionario.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoInsertAvaliacaoClienteQuestionario.Mensagem;
                        return;
                    }

                    // Same null guard as for the evaluation questionnaire items, since the callee
                    // calls Any() on this list.
                    if (avaliacaoClienteQuestionario.ListaAvaliacaoClienteQuestionarioItem != null)
                    {
                        InsertAvaliacaoClienteQuestionarioItem(context, avaliacaoClienteQuestionario, retorno, retornoInsertAvaliacaoClienteQuestionario.Data);
                        if (!retorno.Sucesso)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as InsertAvaliacaoQuestionarioItem, applied to the items of one client
        /// questionnaire under the row id passed in.
        /// </summary>
        private void InsertAvaliacaoClienteQuestionarioItem(Context context, AvaliacaoClienteQuestionarioDTO avaliacaoClienteQuestionario, Retorno retorno, int idAvaliacaoClienteQuestionario)
        {
            if (avaliacaoClienteQuestionario.ListaAvaliacaoClienteQuestionarioItem.Any())
            {
                foreach (var avaliacaoClienteQuestionarioItem in avaliacaoClienteQuestionario.ListaAvaliacaoClienteQuestionarioItem)
                {
                    Retorno<int> retornoInsertAvaliacaoClienteQuestionarioItem = new AvaliacaoClienteQuestionarioItemBusiness().InsertAvaliacaoQuestionarioItem(context, avaliacaoClienteQuestionarioItem, idAvaliacaoClienteQuestionario);
                    if (!retornoInsertAvaliacaoClienteQuestionarioItem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoInsertAvaliacaoClienteQuestionarioItem.Mensagem;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Each of these four gamification helpers calls the matching score insert only when
        /// IdEmpresa is 8; for any other company it does nothing, and the result of the call is not
        /// copied into any Retorno.
        /// </summary>
        private void VerificaGameficationCheckInHorario(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            PontuacaoBusiness pontuacaoBusiness = new PontuacaoBusiness();

            if (IdEmpresa == 8)
            {
                pontuacaoBusiness.InsertPontuacaoCheckInHorario(IdUsuario, IdEmpresa, IdTipoIndicadorGamefication);
            }
        }
        private void VerificaGameficationCheckOutHorario(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            PontuacaoBusiness pontuacaoBusiness = new PontuacaoBusiness();

            if (IdEmpresa == 8)
            {
                pontuacaoBusiness.InsertPontuacaoCheckOutHorario(IdUsuario, IdEmpresa, IdTipoIndicadorGamefication);
            }
        }
        private void VerificaGameficationEntregaBrinde(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            PontuacaoBusiness pontuacaoBusiness = new PontuacaoBusiness();

            if (IdEmpresa == 8)
            {
                pontuacaoBusiness.InsertPontuacaoBrindeEntregue(IdUsuario, IdEmpresa, IdTipoIndicadorGamefication);
            }
        }
        private void VerificaGameficationUniformizada(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            PontuacaoBusiness pontuacaoBusiness = new PontuacaoBusiness();

            if (IdEmpresa == 8)
            {
                pontuacaoBusiness.InsertPontuacaoUniformizada(IdUsuario, IdEmpresa, IdTipoIndicadorGamefication);
            }
        }
    }
}

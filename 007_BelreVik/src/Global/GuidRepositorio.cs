/*
 * Answers existence and id-lookup questions about many kinds of records. Each method packs its
 * arguments into a fresh List<SqlParameter> and runs one named query through ExecuteScalar or
 * ExecuteDataTable, both inherited from BaseRepositorio<BaseEntidade>. Most lookups are keyed by a
 * guid string, sometimes together with a type id, a parent guid, a company id or a user id.
 * Boolean answers come from Convert.ToBoolean on the scalar and ids from Convert.ToInt32. The
 * three working-hours checks return the whole result table inside a Retorno<DataSet>. No method
 * depends on another having been called first.
 */
using Newtonsoft.Json;
using QualeMex.Global;
using WellaNix.Base;
using WellaNix.Global;
using ZenraVel.Enums;
using ZenraVel.Retornos;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;

namespace BelreVik.Global
{
    /// <summary>
    /// Declares no fields, so an instance carries no state between calls. Every database round trip
    /// goes through the inherited helpers, which receive only a query name and the parameter list
    /// each method builds.
    /// </summary>
    public class GuidRepositorio : BaseRepositorio<BaseEntidade>
    {

        #region Atendimento Cadastro
        /// <summary>
        /// Matches an existing registration by document, name and company rather than by guid.
        /// </summary>
        public bool ExisteAtendimentoCadastro(string Documento, string Nome, int IdEmpresa)
        {
            // Empty and null are folded into null for both text keys, so "" and null reach the
            // query in the same form. For example, Documento = "" is sent exactly as Documento =
            // null would be.
            if (string.IsNullOrEmpty(Documento))
                Documento = null;

            if (string.IsNullOrEmpty(Nome))
                Nome = null;


            // The names given to SqlParameter are what the named query binds to. Renaming one here
            // without the matching change in the query breaks the call even though the C# still
            // compiles.
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Documento", Documento));
            parameters.Add(new SqlParameter("@Nome", Nome));
            parameters.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            // Convert.ToBoolean reads a numeric scalar as true for any nonzero value, so 1 or 5
            // give true and 0 gives false. A string must read "True" or "False" in any case. A
            // null reference gives false, while DBNull.Value throws InvalidCastException.
            return Convert.ToBoolean(ExecuteScalar("SelectExisteAtendimentoCadastro", parameters));
        }
        #endregion

        //atendimento
        #region Atendimento
        public bool ExisteAtendimento(string GUID, int IdEmpresa)
        {
            // Scoped to one company: the same GUID sent with a different IdEmpresa is a separate
            // question, and the query applies that scoping.
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@GUID", GUID));
            parameters.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteAtendimento", parameters));
        }
        #endregion



        // GUID Repositorio (Avaliação)
        #region AVALIAÇÃO
        public bool ExisteAvaliacao(string guid, int idTipo)
        {
            // The type id is part of the key. ExisteAvaliacao(g, 1) and ExisteAvaliacao(g, 2) are
            // two independent checks for the same guid.
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@IdTipo", idTipo));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteAvaliacao", parameters));
        }

        /// <summary>
        /// Sends the same parameter pair as ExisteAvaliacao but to its own query, so the two can
        /// answer differently for one guid and type.
        /// </summary>
        public bool ExisteAvaliacaoImovel(string guid, int idTipo)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@IdTipo", idTipo));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteAvaliacaoImovel", parameters));
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null scalar, so "no row" and an id of 0 look alike to
        /// the caller unless the query never yields 0. A DBNull result throws InvalidCastException.
        /// An integer result such as 42 passes through as 42.
        /// </summary>
        public int RetornaIdAvaliacao(string guid, int idTipo)
        {
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@IdTipo", idTipo));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdAvaliacao", parameters));
        }

        /// <summary>
        /// Looked up by guid alone, with no type or company parameter at this level.
        /// </summary>
        public int RetornaIdPedido(string guid)
        {
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdPedido", parameters));
        }

        //Solicitação de material

        public int RetornaIdSolicitacaoMaterial(string guid)
        {
            // Same guid-only shape as RetornaIdPedido; a missing row surfaces as 0 if the scalar
            // is null.
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdSolicitacaoMaterial", parameters));
        }

        /// <summary>
        /// Unlike ExisteAtendimentoCadastro, this method sends empty Documento or Nome as they are
        /// instead of turning them into null. Calling both with "" can therefore send different
        /// values to the two queries; passing null keeps them in step.
        /// </summary>
        public int RetornaIdAtendimentoCadastro(string Documento, string Nome, int IdEmpresa)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Documento", Documento));
            parameters.Add(new SqlParameter("@Nome", Nome));
            parameters.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdAtendimentoCadastro", parameters));
        }

        /// <summary>
        /// Takes the same guid and type pair as ExisteRotaResposta, so a caller can check first and
        /// then fetch the id with identical arguments.
        /// </summary>
        public int RetornaIdRotaResposta(string guid, int idTipo)
        {
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@IdTipo", idTipo));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdRotaResposta", parameters));
        }

        /// <summary>
        /// Both the image guid and its parent guid are sent, so one image guid under two different
        /// parents is two separate checks.
        /// </summary>
        public bool ExisteAvaliacaoImagem(string guid, string guidPai)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@guidPai", guidPai));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteAvaliacaoImagem", parameters));
        }

        /// <summary>
        /// A single guid is the only key for this check.
        /// </summary>
        public bool ExisteDocumentoAssinatura(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteDocumentoAssinatura", parameters));
        }

        /// <summary>
        /// Same child-and-parent pair as ExisteAvaliacaoImagem, sent to a different query.
        /// </summary>
        public bool ExisteRotaImagemResposta(string guid, string guidPai)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@guidPai", guidPai));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteRotaImagemResposta", parameters));
        }

        /// <summary>
        /// Guid-only existence check; the answer is false when the scalar comes back as null.
        /// </summary>
        public bool ExisteAvaliacaoClienteQuestionario(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteAvaliacaoClienteQuestionario", parameters));
        }

        /// <summary>
        /// DataReferencia travels as a string rather than a DateTime, so its format must be one the
        /// query can parse. IdUsuario narrows the check to one user.
        /// </summary>
        public bool ExisteDeslocamento(string guid, string DataReferencia, int IdUsuario)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@DataReferencia", DataReferencia));
            parameters.Add(new SqlParameter("@IdUsuario", IdUsuario));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteDeslocamento", parameters));
        }

        public bool ExisteLocalIntermediario(string guid, int idTipo, int idTipoComplementar)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@IdTipo", idTipo));
            parameters.Add(new SqlParameter("@IdTipoApontamento", idTipoComplementar));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteLocalIntermediario", parameters));
        }

        /// <summary>
        /// Uses no guid: the key is user, reference date string and punch type. For example, (5, d,
        /// 1) and (5, d, 2) are different checks for the same user and date.
        /// </summary>
        public bool ExisteGestaoPontoApontamento(int IdUsuario, string DataReferencia, int IdTipoBatidaPonto)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@IdUsuario", IdUsuario));
            parameters.Add(new SqlParameter("@DataReferencia", DataReferencia));
            parameters.Add(new SqlParameter("@IdTipoBatidaPonto", IdTipoBatidaPonto));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteGestaoPontoApontamento", parameters));
        }


        /// <summary>
        /// Pairs with RetornaIdRotaResposta, which takes the same guid and type arguments.
        /// </summary>
        public bool ExisteRotaResposta(string guid, int idTipo)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@IdTipo", idTipo));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteRotaResposta", parameters));
        }

        /// <summary>
        /// Guid-only check sent to its own query.
        /// </summary>
        public bool ExisteRotaClienteQuestionarioResposta(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteRotaClienteQuestionarioResposta", parameters));
        }

        /// <summary>
        /// Guid-only check; any scoping by company or user would have to happen in the query.
        /// </summary>
        public bool ExisteClienteProspeccao(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteClienteProspeccao", parameters));
        }

        #endregion
        #region hora

        #region ControleHoraUsuarioAtividade
        /// <summary>
        /// Guid-only check for a user activity hours entry.
        /// </summary>
        public bool ExisteControleHoraUsuarioAtividade(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteControleHoraUsuarioAtividade", parameters));
        }

        #endregion
        #endregion
        #region Solicitação Material Pedido

        /// <summary>
        /// ExistePedido and ExistePedidoDuplicado take the same guid but run different queries.
        /// What counts as a duplicate is decided entirely in SelectExistePedidoDuplicado.
        /// </summary>
        public bool ExistePedido(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExistePedido", parameters));
        }

        /// <summary>
        /// Same single guid parameter as ExistePedido, so the two are told apart only by the query
        /// name.
        /// </summary>
        public bool ExistePedidoDuplicado(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExistePedidoDuplicado", parameters));
        }


        /// <summary>
        /// The guid-to-id counterpart of this check is RetornaIdSolicitacaoMaterial.
        /// </summary>
        public bool ExisteSolicitacaoMaterial(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteSolicitacaoMaterial", parameters));
        }
        #endregion
        #region Chamado

        /// <summary>
        /// Guid-only check; unlike the other image checks, no parent guid is sent.
        /// </summary>
        public bool ExisteJustificativaImagem(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteJustificativaImagem", parameters));
        }

        /// <summary>
        /// Guid-only existence check for a call record.
        /// </summary>
        public bool ExisteChamado(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteChamado", parameters));
        }



        /// <summary>
        /// An attachment is identified by its own guid plus the parent guid, both sent to the
        /// query.
        /// </summary>
        public bool ExisteChamadoAnexo(string guid, string guidPai)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@guidPai", guidPai));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteChamadoAnexo", parameters));
        }
        #endregion

        #region Processo

        /// <summary>
        /// Guid-only check for an action plan.
        /// </summary>
        public bool ExistePlanoAcao(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExistePlanoAcao", parameters));
        }

        #endregion

        #region Chamada
        //Chamada
        public bool ExisteHistoricoChamada(string guid, string numero, string data)
        {
            // The query name ends in the plural "Chamadas", unlike the method name. Calls go to
            // whatever is registered under that exact name. Numero and data are passed as strings,
            // so their format is left to the query.
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@Numero", numero));
            parameters.Add(new SqlParameter("@Data", data));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteHistoricoChamadas", parameters));
        }
        //Logistíca
        public bool ExisteLogistica(string guid)
        {
            // Guid-only check; RetornaIdLogistica takes the same guid to fetch the id.
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteLogistica", parameters));
        }

        /// <summary>
        /// Returns 0 when the scalar is null, which is the same value a caller would see for an id
        /// of 0.
        /// </summary>
        public int RetornaIdLogistica(string guid)
        {
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdLogistica", parameters));
        }



        #endregion

        #region Processo
        /// <summary>
        /// Guid-only check for a process; RetornaIdProcesso resolves the same guid to its id.
        /// </summary>
        public bool ExisteProcesso(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteProcesso", parameters));
        }

        //Processo
        public int RetornaIdProcesso(string guid)
        {
            // The numeric id fetched here is what StatusProcessoFinalizado expects, since that
            // method takes ids rather than guids.
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdProcesso", parameters));
        }

        //StatusProcesso
        public int RetornaIdStatusProcesso(string guid)
        {
            // Resolves a status id from the process guid; a null scalar becomes 0.
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdStatusProcesso", parameters));
        }

        /// <summary>
        /// Checks a guid against a given status id rather than just testing existence. The
        /// comparison itself happens inside SelectProcessoStatusAndamento.
        /// </summary>
        public bool ValidaProcessoStatusAndamento(string guid, int idStatusProcesso)
        {
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@IdStatusProcesso", idStatusProcesso));

            return Convert.ToBoolean(ExecuteScalar("SelectProcessoStatusAndamento", parameters));
        }

        //ProcessoAtividade
        public bool ExisteProcessoAtividade(string guid)
        {
            // Guid-only check for a process activity.
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteProcessoAtividade", parameters));
        }

        /// <summary>
        /// Same guid key as ExisteProcessoAtividade, returning the id instead of a flag.
        /// </summary>
        public int RetornaIdProcessoAtividade(string guid)
        {
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdProcessoAtividade", parameters));
        }

        /// <summary>
        /// Keyed by numeric process and company ids instead of a guid, so a caller holding only a
        /// guid can get the process id from RetornaIdProcesso first.
        /// </summary>
        public bool StatusProcessoFinalizado(int idProcesso, int idEmpresa)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@IdProcesso", idProcesso));
            parameters.Add(new SqlParameter("@IdEmpresa", idEmpresa));

            return Convert.ToBoolean(ExecuteScalar("SelectStatusProcessoFinalizado", parameters));
        }
        //ComentarioAtualizacaoAtividadeImagem

        public bool ExisteAtividadeImagem(string guid, string guidPai)
        {
            // Child guid plus parent guid, following the same pattern as the other image checks.
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@guidPai", guidPai));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteAtividadeImagem", parameters));
        }
        //SolicitacaoAtividadeUsuario
        public bool ExisteSolicitaUsuarioProcesso(string guid)
        {
            // Guid-only existence check for a user request linked to a process.
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteSolicitaUsuarioProcesso", parameters));
        }

        #endregion

        #region Humor
        public bool ExisteHumor(string GUID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@GUID", GUID));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteHumor", parameters));
        }
        #endregion

        #region Notificacoes
        /// <summary>
        /// The body type id is part of the key, so one GUID can exist for one notification type and
        /// not for another.
        /// </summary>
        public bool ExisteNotificacao(string GUID, int IdTipoCorpoNotificacao)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@GUID", GUID));
            parameters.Add(new SqlParameter("@IdTipoCorpoNotificacao", IdTipoCorpoNotificacao));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteNotificacao", parameters));
        }
        #endregion

        #region Noticias
        /// <summary>
        /// Keyed by numeric news and user ids with no guid, so it answers for a specific user and
        /// news item pair.
        /// </summary>
        public bool ExisteNoticiaLike(int IdNoticia, int IdUsuario)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@IdNoticia", IdNoticia));
            parameters.Add(new SqlParameter("@IdUsuario", IdUsuario));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteNoticiaLike", parameters));
        }

        /// <summary>
        /// Same (IdNoticia, IdUsuario) pair as ExisteNoticiaLike, sent to a separate query.
        /// </summary>
        public bool ExisteNoticiaVisualizacao(int IdNoticia, int IdUsuario)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@IdNoticia", IdNoticia));
            parameters.Add(new SqlParameter("@IdUsuario", IdUsuario));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteNoticiaVisualizacao", parameters));
        }
        #endregion

        #region Lead
        /// <summary>
        /// Single-GUID check; the duplicate test by contact data is ExisteLeadDuplicado.
        /// </summary>
        public bool ExisteLead(string GUID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@GUID", GUID));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteLead", parameters));
        }
        // Lead
        public bool ExisteLeadDuplicado(string Nome, string Email, string Telefone, int IdEmpresa)
        {
            // None of the four values is trimmed or null-folded here. Differences in case,
            // spacing, or "" versus null reach the query unchanged, and the query alone decides
            // what counts as a match.
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Nome", Nome));
            parameters.Add(new SqlParameter("@Email", Email));
            parameters.Add(new SqlParameter("@Telefone", Telefone));
            parameters.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteLeadDuplicado", parameters));
        }

        // Lead - HistoricoLead
        public bool ExisteHistoricoLead(string GUID)
        {
            // Single-GUID check for a lead history entry.
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@GUID", GUID));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteHistoricoLead", parameters));
        }

        //Lead - ProgressoEtapaModuloCurso
        public bool ExisteProgressoEtapaModuloCurso(string guid)
        {
            // Guid-only check sent to its own query.
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteProgressoEtapaModuloCurso", parameters));
        }

        /// <summary>
        /// Guid-only check for a lead file.
        /// </summary>
        public bool ExisteLeadArquivo(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteLeadArquivo", parameters));
        }

        /// <summary>
        /// Same shape as ExisteLeadArquivo, with a separate query.
        /// </summary>
        public bool ExisteProdutoLeadArquivo(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteProdutoLeadArquivo", parameters));
        }
        #endregion

        #region Carga Horaria

        /// <summary>
        /// Id and Idusuario are sent alongside the day list and the two time strings. The caller
        /// receives the rows themselves, since no boolean is derived here.
        /// </summary>
        public Retorno<DataSet> ExisteCargaHorariaUsuario(int Id, int Idusuario, int[] DiaSemana, string HoraInicio, string HoraTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Id", Id));
            parameters.Add(new SqlParameter("@Idusuario", Idusuario));
            // A null day array is passed as null. Otherwise the array is turned into a single
            // string by the helper, so new[] {1, 3, 5} becomes one text parameter rather than
            // three.
            parameters.Add(new SqlParameter("@DiaSemana", DiaSemana == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(DiaSemana)));
            parameters.Add(new SqlParameter("@HoraInicio", HoraInicio));
            parameters.Add(new SqlParameter("@HoraTermino", HoraTermino));

            // The rows come back as a DataTable and are not inspected in this method.
            DataTable data = ExecuteDataTable("SelectExisteCargaHorariaUsuario", parameters);
            // The DataSet is named "table" and holds just the one result table. Tables.Add throws
            // ArgumentException if the DataTable already belongs to another DataSet.
            DataSet ds = new DataSet("table");
            ds.Tables.Add(data);

            // Only Data is assigned. Every other member of the Retorno keeps the value its
            // constructor gave it.
            retorno.Data = ds;
            return retorno;
        }

        /// <summary>
        /// Same structure as ExisteCargaHorariaUsuario, keyed by IdCliente instead of a user id.
        /// </summary>
        public Retorno<DataSet> ExisteCargaHorariaEscola(int Id, int IdCliente, int[] DiaSemana, string HoraInicio, string HoraTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Id", Id));
            parameters.Add(new SqlParameter("@IdCliente", IdCliente));
            // The null handling and array-to-string conversion are identical to the user variant.
            parameters.Add(new SqlParameter("@DiaSemana", DiaSemana == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(DiaSemana)));
            parameters.Add(new SqlParameter("@HoraInicio", HoraInicio));
            parameters.Add(new SqlParameter("@HoraTermino", HoraTermino));

            // Fills the single table of a fresh DataSet named "table", as in the other two
            // working-hours checks.
            DataTable data = ExecuteDataTable("SelectExisteCargaHorariaEscola", parameters);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(data);

            retorno.Data = ds;
            return retorno;
        }

        /// <summary>
        /// Third working-hours variant, keyed by IdQuadra instead of a user id.
        /// </summary>
        public Retorno<DataSet> ExisteCargaHorariaQuadra(int Id, int IdQuadra, int[] DiaSemana, string HoraInicio, string HoraTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@Id", Id));
            parameters.Add(new SqlParameter("@IdQuadra", IdQuadra));
            // A null day array stays null; otherwise it is converted into a single string by the
            // same helper.
            parameters.Add(new SqlParameter("@DiaSemana", DiaSemana == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(DiaSemana)));
            parameters.Add(new SqlParameter("@HoraInicio", HoraInicio));
            parameters.Add(new SqlParameter("@HoraTermino", HoraTermino));

            // The result is wrapped and returned in the same way as the other two working-hours
            // checks.
            DataTable data = ExecuteDataTable("SelectExisteCargaHorariaQuadra", parameters);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(data);

            retorno.Data = ds;
            return retorno;
        }
        #endregion

        #region Avaliacao Facilities

        /// <summary>
        /// The feature type id is part of the key, so one guid can be tested against several
        /// feature types.
        /// </summary>
        public bool ExisteAvaliacaoFacilities(string guid, int IdTipoFuncionalidade)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@IdTipoFuncionalidade", IdTipoFuncionalidade));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteAvaliacaoFacilities", parameters));
        }

        /// <summary>
        /// Pairs an image guid with the guid of its questionnaire entry, following the parent-guid
        /// pattern used elsewhere.
        /// </summary>
        public bool ExisteAvaliacaoFacilitiesQuestionarioImagem(string guid, string guidAvaliacaoFacilitiesQuestionario)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));
            parameters.Add(new SqlParameter("@guidAvaliacaoFacilitiesQuestionario", guidAvaliacaoFacilitiesQuestionario));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteAvaliacaoFacilitiesQuestionarioImagem", parameters));
        }

        #endregion


        #region MetodologiaLeitura

        /// <summary>
        /// Guid-only check for a reading methodology record.
        /// </summary>
        public bool ExisteMetodologiaLeitura(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteMetodologiaLeitura", parameters));
        }

        #endregion

        #region RespostaMidiaEPI

        /// <summary>
        /// Guid-only check; SelectRetornaIdRespostaMidiaEPI resolves the same guid to an id.
        /// </summary>
        public bool ExisteRespostaMidiaEPI(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteRespostaMidiaEPI", parameters));
        }

        /// <summary>
        /// Returns 0 when the scalar is null; a DBNull result throws instead.
        /// </summary>
        public int SelectRetornaIdRespostaMidiaEPI(string guid)
        {
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdRespostaMidiaEPI", parameters));
        }

        #endregion

        #region RelogioPonto
        /// <summary>
        /// Guid-only check for a time clock record.
        /// </summary>
        public bool ExisteRelogioPonto(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("SelectExisteRelogioPonto", parameters));
        }

        /// <summary>
        /// Same guid key as ExisteRelogioPonto; a null scalar yields 0.
        /// </summary>
        public int SelectRetornaIdRelogioPonto(string guid)
        {
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdRelogioPonto", parameters));
        }

        #endregion

        #region RespostaFacilitiesCronogramaTarefas
        /// <summary>
        /// The query name here has no "Select" prefix, unlike its neighbours. It must match the
        /// name under which the query is registered.
        /// </summary>
        public bool ExisteRespostaFacilitiesCronogramaTarefas(string guid)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToBoolean(ExecuteScalar("ExisteRespostaFacilitiesCronogramaTarefas", parameters));
        }

        /// <summary>
        /// Id counterpart of the check above, using the Select-prefixed query name.
        /// </summary>
        public int SelectRetornaIdRespostaFacilitiesCronogramaTarefas(string guid)
        {
            Retorno<int> retorno = new Retorno<int>();

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@guid", guid));

            return Convert.ToInt32(ExecuteScalar("SelectRetornaIdRespostaFacilitiesCronogramaTarefas", parameters));
        }

        #endregion
    }
}

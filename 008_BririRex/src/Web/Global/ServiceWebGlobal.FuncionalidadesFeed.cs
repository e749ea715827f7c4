/*
 * Exposes lead, funcionalidade and subfuncionalidade per cargo, feed, metodologia, profile image,
 * ranking, idioma and dicionario operations of the web service. Each call is forwarded to a
 * business or process object, and its result is reshaped into a Retorno. Every method builds its
 * own Retorno, copies Sucesso, Mensagem and, on success, Data from the inner result, and turns any
 * thrown exception into Sucesso false with a fixed Portuguese message, so callers never see
 * exception details. The methods share no state besides the class's path values handed to some
 * business calls, and none needs another to be called first.
 */
using MibeTec.Areas;
using MibeTec.Avaliacoes;
using MibeTec.Game;
using MibeTec.Feeds;
using MibeTec.FeedComentarios;
using MibeTec.FeedMidias;
using MibeTec.Global;
using MibeTec.Leads;
using MibeTec.Sports;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.Areas;
using QualeMex.Global;
using QualeMex.Game;
using QualeMex.Feed;
using QualeMex.Leads;
using QualeMex.Sports;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace BririRex.Web.Global
{
    public partial class ServiceWebGlobal : IServiceWebGlobal
    {
        /// <summary>
        /// Removes a lead's product of interest through LeadProdutoInteresseBusiness, keyed only by
        /// IdLeadProdutoInteresse. On success Data, Sucesso and Mensagem are copied. On failure
        /// only Sucesso and Mensagem are copied and Data stays as the new Retorno holds it, so a
        /// caller should check Sucesso before reading Data.
        /// </summary>
        public Retorno RemoveLeadProdutoInteresse(int IdLeadProdutoInteresse, int IdUsuario)
        {

            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoLeadProdutoInteresse = new LeadProdutoInteresseBusiness().RemoveLeadProdutoInteresse(IdLeadProdutoInteresse);

                // The business layer's own Mensagem is kept on both branches; only an exception
                // replaces it with the fixed text below.
                if (retornoLeadProdutoInteresse.Sucesso)
                {
                    retorno.Data = retornoLeadProdutoInteresse.Data;
                    retorno.Sucesso = retornoLeadProdutoInteresse.Sucesso;
                    retorno.Mensagem = retornoLeadProdutoInteresse.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoLeadProdutoInteresse.Sucesso;
                    retorno.Mensagem = retornoLeadProdutoInteresse.Mensagem;
                }

            }
            catch (Exception)
            {
                // Any exception from the business call lands here; its type and message are
                // dropped and only this fixed text reaches the caller.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao remover o produto de interesse do lead";
            }

            return retorno;

        }

        /// <summary>
        /// Forwards Id and IdUsuario to ResponsavelLeadBusiness.UpdateStatusResponsavelLead and
        /// mirrors its result with the same success and failure copying as
        /// RemoveLeadProdutoInteresse.
        /// </summary>
        public Retorno UpdateStatusResponsavelLead(int Id, int IdUsuario)
        {

            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoResponsavelLead = new ResponsavelLeadBusiness().UpdateStatusResponsavelLead(Id, IdUsuario);

                if (retornoResponsavelLead.Sucesso)
                {
                    retorno.Data = retornoResponsavelLead.Data;
                    retorno.Sucesso = retornoResponsavelLead.Sucesso;
                    retorno.Mensagem = retornoResponsavelLead.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoResponsavelLead.Sucesso;
                    retorno.Mensagem = retornoResponsavelLead.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao remover o produto de interesse do lead";
            }

            return retorno;

        }

        /// <summary>
        /// Saves a lead history entry. A new entry (Id of 0) is first serialized and stored through
        /// JsonRetornoBusiness, and the returned id is written into IdJsonRetorno before
        /// HistoricoLeadBusiness inserts the entry inside a fresh Context. An entry with any other
        /// Id skips the JSON step and goes straight to the insert.
        /// </summary>
        public Retorno InsertHistoricoLead(HistoricoLeadDTO historicoLead)
        {

            Retorno ret = new Retorno();

            // This JSON step runs before the try, so an exception while serializing or storing the
            // JSON is not turned into a failed Retorno here and propagates to the caller; a null
            // historicoLead also throws at this check.
            if (historicoLead.Id == 0)
            {

                // The DTO is serialized before IdJsonRetorno is set, so the stored JSON carries
                // the value IdJsonRetorno had on arrival, not the id assigned on the next line.
                var retorno = new JsonRetornoBusiness().InsertJsonRetorno(new JavaScriptSerializer().Serialize(historicoLead), null, 1219);

                // The JSON call's Sucesso is not checked; whatever Data it returned is assigned
                // before the history insert runs.
                historicoLead.IdJsonRetorno = retorno.Data;

            }

            try
            {

                // The Context is created per call and disposed when the block ends, including when
                // the insert throws; the catch below then reports the failure.
                using (Context Contexto = new Context())
                {
                    Retorno<int> retorno = new HistoricoLeadBusiness().InsertHistoricoLead(Contexto, historicoLead);

                    if (retorno.Sucesso)
                    {
                        ret.Data = retorno.Data;
                        ret.Sucesso = retorno.Sucesso;
                        ret.Mensagem = retorno.Mensagem;
                    }
                    else
                    {
                        ret.Sucesso = retorno.Sucesso;
                        ret.Mensagem = retorno.Mensagem;
                    }
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar o histórico do lead";
            }

            return ret;

        }

        /// <summary>
        /// Updates observation and location fields of an existing history entry by IdHistoricoLead
        /// through HistoricoLeadBusiness. Latitude, Longitude and the GPS flag are passed as
        /// received, with no range checks in this method.
        /// </summary>
        public Retorno UpdateHistoricoLead(int IdHistoricoLead, int IdUsuario, string Observacao, double Latitude, double Longitude, bool GPS)
        {

            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoJsonLeadLote = new HistoricoLeadBusiness().UpdateHistoricoLead(IdHistoricoLead, Observacao, Latitude, Longitude, GPS);

                if (retornoJsonLeadLote.Sucesso)
                {
                    retorno.Data = retornoJsonLeadLote.Data;
                    retorno.Sucesso = retornoJsonLeadLote.Sucesso;
                    retorno.Mensagem = retornoJsonLeadLote.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoJsonLeadLote.Sucesso;
                    retorno.Mensagem = retornoJsonLeadLote.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o histórico do lead";
            }

            return retorno;

        }

        /// <summary>
        /// Fetches funcionalidades for Id through
        /// FuncionalidadeCargoBusiness.SelectFuncionalidadeSemCargo, also passing the logged-in
        /// user's cargo. On success only Data is copied; Sucesso and Mensagem keep the values a new
        /// Retorno starts with, so a message the business layer set for a successful call is
        /// dropped.
        /// </summary>
        public Retorno<List<FuncionalidadeDTO>> SelectFuncionalidadeSemCargo(int Id, int IdUsuario, int IdCargoLogado)
        {

            Retorno<List<FuncionalidadeDTO>> retorno = new Retorno<List<FuncionalidadeDTO>>();

            try
            {

                Retorno<List<FuncionalidadeDTO>> retornoFuncionalidade = new FuncionalidadeCargoBusiness().SelectFuncionalidadeSemCargo(Id, IdUsuario, IdCargoLogado);

                if (retornoFuncionalidade.Sucesso)
                {
                    retorno.Data = retornoFuncionalidade.Data;
                }
                else
                {
                    retorno.Sucesso = retornoFuncionalidade.Sucesso;
                    retorno.Mensagem = retornoFuncionalidade.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de funcionalidades";
            }

            return retorno;
        }

        /// <summary>
        /// Same copying pattern as SelectFuncionalidadeSemCargo, calling
        /// SelectFuncionalidadePorCargo with Id and IdUsuario only.
        /// </summary>
        public Retorno<List<FuncionalidadeCargoDTO>> SelectFuncionalidadePorCargo(int Id, int IdUsuario)
        {

            Retorno<List<FuncionalidadeCargoDTO>> retorno = new Retorno<List<FuncionalidadeCargoDTO>>();

            try
            {

                Retorno<List<FuncionalidadeCargoDTO>> retornoFuncionalidade = new FuncionalidadeCargoBusiness().SelectFuncionalidadePorCargo(Id, IdUsuario);

                if (retornoFuncionalidade.Sucesso)
                {
                    retorno.Data = retornoFuncionalidade.Data;
                }
                else
                {
                    retorno.Sucesso = retornoFuncionalidade.Sucesso;
                    retorno.Mensagem = retornoFuncionalidade.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de funcionalidades";
            }

            return retorno;
        }

        /// <summary>
        /// Toggles a funcionalidade-cargo record through AtivarDesativar. On success Data and
        /// Mensagem are copied but Sucesso is not, so the returned flag is whatever a new Retorno
        /// holds. On failure Sucesso and Mensagem are copied.
        /// </summary>
        public Retorno AtivarDesativarFuncionalidadeCargo(int Id)
        {

            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoFuncionalidade = new FuncionalidadeCargoBusiness().AtivarDesativar(Id);

                if (retornoFuncionalidade.Sucesso)
                {
                    retorno.Data = retornoFuncionalidade.Data;
                    retorno.Mensagem = retornoFuncionalidade.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoFuncionalidade.Sucesso;
                    retorno.Mensagem = retornoFuncionalidade.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da funcionalidade!";
            }

            return retorno;

        }

        /// <summary>
        /// Inserts one funcionalidade-cargo link inside a Context opened here and handed to the
        /// business call, then mirrors that call's result.
        /// </summary>
        public Retorno InsertFuncionalidadeCargo(FuncionalidadeCargoDTO FuncionalidadeCargo)
        {

            Retorno ret = new Retorno();

            try
            {

                using (Context Contexto = new Context())
                {
                    Retorno retorno = new FuncionalidadeCargoBusiness().InsertFuncionalidadeCargo(Contexto, FuncionalidadeCargo);

                    if (retorno.Sucesso)
                    {
                        ret.Data = retorno.Data;
                        ret.Sucesso = retorno.Sucesso;
                        ret.Mensagem = retorno.Mensagem;
                    }
                    else
                    {
                        ret.Sucesso = retorno.Sucesso;
                        ret.Mensagem = retorno.Mensagem;
                    }
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar a funcionalidade";
            }

            return ret;

        }

        /// <summary>
        /// Links every id in IdFuncionalidade to IdCargo, with all inserts sharing one Context.
        /// Inserts run in array order and stop at the first failure, whose own result is returned;
        /// this method does nothing to undo links made before it. Example: for {3, 7, 9} where 7
        /// fails, 3 is inserted, 9 is never attempted, and the caller gets 7's Sucesso and
        /// Mensagem.
        /// </summary>
        public Retorno InsertFuncionalidadeCargos(int IdCargo, int[] IdFuncionalidade)
        {

            // With an empty array the loop never runs and this untouched Retorno is returned; a
            // null array throws in the foreach and ends in the generic error below.
            Retorno ret = new Retorno();

            try
            {

                using (Context Contexto = new Context())
                {
                    foreach (int item in IdFuncionalidade)
                    {
                        // A fresh DTO per id carries only IdCargo and IdFuncionalidade; every
                        // other field keeps its default.
                        FuncionalidadeCargoDTO funcionalidadeCargoDTO = new FuncionalidadeCargoDTO();
                        funcionalidadeCargoDTO.IdCargo = IdCargo;
                        funcionalidadeCargoDTO.IdFuncionalidade = item;

                        Retorno retorno = new FuncionalidadeCargoBusiness().InsertFuncionalidadeCargo(Contexto, funcionalidadeCargoDTO);

                        if (retorno.Sucesso)
                        {
                            // Each success overwrites ret, so after a full run Data holds the last
                            // insert's Data.
                            ret.Data = retorno.Data;
                            ret.Sucesso = retorno.Sucesso;
                            ret.Mensagem = retorno.Mensagem;
                        }
                        else
                        {
                            ret.Sucesso = retorno.Sucesso;
                            ret.Mensagem = retorno.Mensagem;
                            // Returning from inside the using still disposes the shared Context
                            // before the method exits.
                            return ret;
                        }
                    }
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar a funcionalidade";
            }

            return ret;

        }

        /// <summary>
        /// Fetches subfuncionalidades for Id through SubFuncionalidadeCargoBusiness; as in the
        /// other select methods, success copies only Data.
        /// </summary>
        public Retorno<List<SubFuncionalidadeDTO>> SelectSubFuncionalidadeSemCargo(int Id, int IdUsuario)
        {

            Retorno<List<SubFuncionalidadeDTO>> retorno = new Retorno<List<SubFuncionalidadeDTO>>();

            try
            {

                Retorno<List<SubFuncionalidadeDTO>> retornoSubFuncionalidade = new SubFuncionalidadeCargoBusiness().SelectSubFuncionalidadeSemCargo(Id, IdUsuario);

                if (retornoSubFuncionalidade.Sucesso)
                {
                    retorno.Data = retornoSubFuncionalidade.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSubFuncionalidade.Sucesso;
                    retorno.Mensagem = retornoSubFuncionalidade.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de funcionalidades";
            }

            return retorno;
        }

        /// <summary>
        /// Lists subfuncionalidade-cargo records for Id with the same success-copies-only-Data
        /// rule.
        /// </summary>
        public Retorno<List<SubFuncionalidadeCargoDTO>> SelectSubFuncionalidadePorCargo(int Id, int IdUsuario)
        {

            Retorno<List<SubFuncionalidadeCargoDTO>> retorno = new Retorno<List<SubFuncionalidadeCargoDTO>>();

            try
            {

                Retorno<List<SubFuncionalidadeCargoDTO>> retornoSubFuncionalidade = new SubFuncionalidadeCargoBusiness().SelectSubFuncionalidadePorCargo(Id, IdUsuario);

                if (retornoSubFuncionalidade.Sucesso)
                {
                    retorno.Data = retornoSubFuncionalidade.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSubFuncionalidade.Sucesso;
                    retorno.Mensagem = retornoSubFuncionalidade.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de subfuncionalidades";
            }

            return retorno;
        }

        /// <summary>
        /// Toggles a subfuncionalidade-cargo record with the same partial copying as
        /// AtivarDesativarFuncionalidadeCargo: success leaves Sucesso as the new Retorno holds it.
        /// </summary>
        public Retorno AtivarDesativarSubFuncionalidadeCargo(int Id)
        {

            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoSubFuncionalidade = new SubFuncionalidadeCargoBusiness().AtivarDesativar(Id);

                if (retornoSubFuncionalidade.Sucesso)
                {
                    retorno.Data = retornoSubFuncionalidade.Data;
                    retorno.Mensagem = retornoSubFuncionalidade.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoSubFuncionalidade.Sucesso;
                    retorno.Mensagem = retornoSubFuncionalidade.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da subfuncionalidade!";
            }

            return retorno;

        }

        /// <summary>
        /// Unlike InsertFuncionalidadeCargo, no Context is opened here; the business call receives
        /// only the DTO and its result is mirrored.
        /// </summary>
        public Retorno InsertSubFuncionalidadeCargo(SubFuncionalidadeCargoDTO SubFuncionalidadeCargo)
        {

            Retorno ret = new Retorno();

            try
            {
                Retorno retorno = new SubFuncionalidadeCargoBusiness().InsertSubFuncionalidadeCargo(SubFuncionalidadeCargo);

                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar a subfuncionalidade";
            }

            return ret;

        }

        /// <summary>
        /// Batch form of InsertSubFuncionalidadeCargo: one DTO per id in IdSubFuncionalidade,
        /// inserted in array order, stopping at the first failure. No Context is shared, so each
        /// insert runs through the business call on its own. An empty array returns the new
        /// Retorno; a null one ends in the catch.
        /// </summary>
        public Retorno InsertSubFuncionalidadeCargos(int IdCargo, int[] IdSubFuncionalidade)
        {

            Retorno ret = new Retorno();

            try
            {

                foreach (int item in IdSubFuncionalidade)
                {
                    SubFuncionalidadeCargoDTO subFuncionalidadeCargoDTO = new SubFuncionalidadeCargoDTO();
                    subFuncionalidadeCargoDTO.IdCargo = IdCargo;
                    subFuncionalidadeCargoDTO.IdSubFuncionalidade = item;

                    Retorno retorno = new SubFuncionalidadeCargoBusiness().InsertSubFuncionalidadeCargo(subFuncionalidadeCargoDTO);

                    if (retorno.Sucesso)
                    {
                        ret.Data = retorno.Data;
                        ret.Sucesso = retorno.Sucesso;
                        ret.Mensagem = retorno.Mensagem;
                    }
                    else
                    {
                        ret.Sucesso = retorno.Sucesso;
                        ret.Mensagem = retorno.Mensagem;
                        // Earlier successful inserts remain; the caller gets only the failing
                        // item's result, and later ids are not attempted.
                        return ret;
                    }
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar a subfuncionalidade";
            }

            return ret;

        }

        /// <summary>
        /// Returns a list of hour strings for IdEmpresa from EmpresaBusiness.SelectHoraDia; their
        /// content and format are decided by that call.
        /// </summary>
        public Retorno<List<string>> SelectHoraDia(int IdEmpresa, int IdUsuario)
        {

            Retorno<List<string>> retorno = new Retorno<List<string>>();

            try
            {

                Retorno<List<string>> retornoHora = new EmpresaBusiness().SelectHoraDia(IdEmpresa, IdUsuario);

                if (retornoHora.Sucesso)
                {
                    retorno.Data = retornoHora.Data;
                }
                else
                {
                    retorno.Sucesso = retornoHora.Sucesso;
                    retorno.Mensagem = retornoHora.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de horas";
            }

            return retorno;
        }

        /// <summary>
        /// Lists feed entries for the user and company. CampoBusca and IdCliente are passed to
        /// FeedBusiness unchecked, so how a null or empty filter behaves depends on FeedBusiness.
        /// </summary>
        public Retorno<List<FeedDTO>> SelectFeed(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCliente)
        {

            Retorno<List<FeedDTO>> retorno = new Retorno<List<FeedDTO>>();

            try
            {

                Retorno<List<FeedDTO>> retornoFeed = new FeedBusiness().SelectFeed(IdUsuario, IdEmpresa, CampoBusca, IdCliente);

                if (retornoFeed.Sucesso)
                {
                    retorno.Data = retornoFeed.Data;
                }
                else
                {
                    retorno.Sucesso = retornoFeed.Sucesso;
                    retorno.Mensagem = retornoFeed.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de feed";
            }

            return retorno;
        }

        /// <summary>
        /// Loads one feed entry, also handing FeedBusiness the class's caminhoArquivosFeed and
        /// caminhoImagemAluno values along with the ids.
        /// </summary>
        public Retorno<FeedDTO> SelectFeedPorId(int Id, int IdUsuario)
        {

            Retorno<FeedDTO> retorno = new Retorno<FeedDTO>();

            try
            {

                Retorno<FeedDTO> retornoFeed = new FeedBusiness().SelectFeedPorId(Id, IdUsuario, caminhoArquivosFeed, caminhoImagemAluno);

                if (retornoFeed.Sucesso)
                {
                    retorno.Data = retornoFeed.Data;
                }
                else
                {
                    retorno.Sucesso = retornoFeed.Sucesso;
                    retorno.Mensagem = retornoFeed.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o feed";
            }

            return retorno;
        }

        /// <summary>
        /// Toggles a feed entry by Id; success copies Data and Mensagem but not Sucesso.
        /// </summary>
        public Retorno AtivarDesativarFeed(int Id)
        {

            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoFeed = new FeedBusiness().AtivarDesativar(Id);

                if (retornoFeed.Sucesso)
                {
                    retorno.Data = retornoFeed.Data;
                    retorno.Mensagem = retornoFeed.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoFeed.Sucesso;
                    retorno.Mensagem = retornoFeed.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do feed!";
            }

            return retorno;

        }

        /// <summary>
        /// Saves a feed through ProcessoFeed.Processar, with a process object built per call around
        /// the DTO. Whatever message the process returns is replaced. Success gets a fixed
        /// confirmation, while a reported failure and a thrown exception get the same fixed error
        /// text, so callers cannot tell them apart by message.
        /// </summary>
        public Retorno InsertUpdateFeed(FeedDTO Feed)
        {

            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoMetodologia = new ProcessoFeed(Feed).Processar();

                if (retornoMetodologia.Sucesso)
                {
                    retorno.Data = retornoMetodologia.Data;
                    retorno.Sucesso = retornoMetodologia.Sucesso;
                    retorno.Mensagem = "Feed salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = retornoMetodologia.Sucesso;
                    retorno.Mensagem = "Ocorreu um erro ao salvar o Feed";
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o Feed";
            }

            return retorno;
        
        }

        /// <summary>
        /// Lists the media entries of IdFeed through FeedMidiaBusiness; success copies only Data.
        /// </summary>
        public Retorno<List<FeedMidiaDTO>> SelectFeedMidiaPorIdFeed(int IdFeed, int IdUsuario)
        {
            Retorno<List<FeedMidiaDTO>> retorno = new Retorno<List<FeedMidiaDTO>>();

            try
            {

                Retorno<List<FeedMidiaDTO>> retornoFeedMidia = new FeedMidiaBusiness().SelectFeedMidiaPorIdFeed(IdFeed, IdUsuario);

                if (retornoFeedMidia.Sucesso)
                {
                    retorno.Data = retornoFeedMidia.Data;
                }
                else
                {
                    retorno.Sucesso = retornoFeedMidia.Sucesso;
                    retorno.Mensagem = retornoFeedMidia.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o feed";
            }

            return retorno;
        }

        /// <summary>
        /// Toggles a feed media record with the partial copy used by the other AtivarDesativar
        /// methods.
        /// </summary>
        public Retorno AtivarDesativarFeedMidia(int Id)
        {

            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoFeedMidia = new FeedMidiaBusiness().AtivarDesativar(Id);

                if (retornoFeedMidia.Sucesso)
                {
                    retorno.Data = retornoFeedMidia.Data;
                    retorno.Mensagem = retornoFeedMidia.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoFeedMidia.Sucesso;
                    retorno.Mensagem = retornoFeedMidia.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do arquivo!";
            }

            return retorno;

        }

        /// <summary>
        /// Toggles a feed comment through FeedComentarioBusiness, with the same copying rules as
        /// the other toggles.
        /// </summary>
        public Retorno AtivarDesativarFeedComentario(int Id)
        {

            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoFeedComentario = new FeedComentarioBusiness().AtivarDesativar(Id);

                if (retornoFeedComentario.Sucesso)
                {
                    retorno.Data = retornoFeedComentario.Data;
                    retorno.Mensagem = retornoFeedComentario.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoFeedComentario.Sucesso;
                    retorno.Mensagem = retornoFeedComentario.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do arquivo!";
            }

            return retorno;

        }

        /// <summary>
        /// Lists metodologias for the user and company, with CampoBusca passed through to
        /// MetodologiaBusiness as given.
        /// </summary>
        public Retorno<List<MetodologiaDTO>> SelectMetodologia(int IdUsuario, int IdEmpresa, string CampoBusca)
        {

            Retorno<List<MetodologiaDTO>> retorno = new Retorno<List<MetodologiaDTO>>();

            try
            {

                Retorno<List<MetodologiaDTO>> retornoMetodologia = new MetodologiaBusiness().SelectMetodologia(IdUsuario, IdEmpresa, CampoBusca);

                if (retornoMetodologia.Sucesso)
                {
                    retorno.Data = retornoMetodologia.Data;
                }
                else
                {
                    retorno.Sucesso = retornoMetodologia.Sucesso;
                    retorno.Mensagem = retornoMetodologia.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de metodologia";
            }

            return retorno;
        }

        /// <summary>
        /// Loads one metodologia, passing the class's caminhoImagemMetodologia and
        /// caminhoImagemAluno values to MetodologiaBusiness with the ids.
        /// </summary>
        public Retorno<MetodologiaDTO> SelectMetodologiaPorId(int Id, int IdUsuario, int IdEmpresa)
        {

            Retorno<MetodologiaDTO> retorno = new Retorno<MetodologiaDTO>();

            try
            {

                Retorno<MetodologiaDTO> retornoMetodologia = new MetodologiaBusiness().SelectMetodologiaPorId(Id, IdUsuario, IdEmpresa, caminhoImagemMetodologia, caminhoImagemAluno);

                if (retornoMetodologia.Sucesso)
                {
                    retorno.Data = retornoMetodologia.Data;
                }
                else
                {
                    retorno.Sucesso = retornoMetodologia.Sucesso;
                    retorno.Mensagem = retornoMetodologia.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a metodologia";
            }

            return retorno;
        }

        /// <summary>
        /// Toggles a metodologia. Unlike the feed toggles, IdUsuario and IdEmpresa also go to the
        /// business call. Success copies Data and Mensagem but not Sucesso.
        /// </summary>
        public Retorno AtivarDesativarMetodologia(int Id, int IdUsuario, int IdEmpresa)
        {

            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoMetodologia = new MetodologiaBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoMetodologia.Sucesso)
                {
                    retorno.Data = retornoMetodologia.Data;
                    retorno.Mensagem = retornoMetodologia.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoMetodologia.Sucesso;
                    retorno.Mensagem = retornoMetodologia.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da metodologia!";
            }

            return retorno;

        }

        /// <summary>
        /// Saves a metodologia through ProcessoMetodologia.Processar. As in InsertUpdateFeed, the
        /// process's message is replaced with fixed text on either outcome.
        /// </summary>
        public Retorno InsertUpdateMetodologia(MetodologiaDTO Metodologia)
        {

            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoMetodologia = new ProcessoMetodologia(Metodologia).Processar();

                if (retornoMetodologia.Sucesso)
                {
                    retorno.Data = retornoMetodologia.Data;
                    retorno.Sucesso = retornoMetodologia.Sucesso;
                    retorno.Mensagem = "Metodologia salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = retornoMetodologia.Sucesso;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a metodologia";
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a metodologia";
            }

            return retorno;

        }

        /// <summary>
        /// Lists metodologia images through
        /// MetodologiaImagemBusiness.SelectMetodologiaImagemPorIdMetodologia; success copies only
        /// Data.
        /// </summary>
        public Retorno<List<MetodologiaImagemDTO>> SelectMetodologiaMidiaPorIdMetodologia(int IdMetodologia, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<MetodologiaImagemDTO>> retorno = new Retorno<List<MetodologiaImagemDTO>>();

            try
            {

                Retorno<List<MetodologiaImagemDTO>> retornoMetodologiaImagem = new MetodologiaImagemBusiness().SelectMetodologiaImagemPorIdMetodologia(IdMetodologia, IdUsuario, IdEmpresa);

                if (retornoMetodologiaImagem.Sucesso)
                {
                    retorno.Data = retornoMetodologiaImagem.Data;
                }
                else
                {
                    retorno.Sucesso = retornoMetodologiaImagem.Sucesso;
                    retorno.Mensagem = retornoMetodologiaImagem.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a metodologia";
            }

            return retorno;
        }

        /// <summary>
        /// Toggles a metodologia image, passing user and company along; the same partial copy
        /// applies on success.
        /// </summary>
        public Retorno AtivarDesativarMetodologiaMidia(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {

                Retorno retornoMetodologiaImagem = new MetodologiaImagemBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);

                if (retornoMetodologiaImagem.Sucesso)
                {
                    retorno.Data = retornoMetodologiaImagem.Data;
                    retorno.Mensagem = retornoMetodologiaImagem.Mensagem;
                }
                else
                {
                    retorno.Sucesso = retornoMetodologiaImagem.Sucesso;
                    retorno.Mensagem = retornoMetodologiaImagem.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do arquivo!";
            }

            return retorno;
        }

        /// <summary>
        /// Records a profile image name for IdUsuario through UsuarioBusiness.InsertImagemUsuario,
        /// which also receives caminhoImagemPerfil and caminhoInsertImagemPerfil. On success the
        /// string Data from that Retorno&lt;string&gt; is placed in the untyped Retorno's Data.
        /// </summary>
        public Retorno InsertUpdateImagemPerfil(int IdUsuario, string nomeImagem)
        {

            Retorno ret = new Retorno();

            try
            {

                using (Context Contexto = new Context())
                {
                    Retorno<string> retorno = new UsuarioBusiness().InsertImagemUsuario(IdUsuario, nomeImagem, caminhoImagemPerfil, caminhoInsertImagemPerfil);

                    if (retorno.Sucesso)
                    {
                        ret.Data = retorno.Data;
                        ret.Sucesso = retorno.Sucesso;
                        ret.Mensagem = retorno.Mensagem;
                    }
                    else
                    {
                        ret.Sucesso = retorno.Sucesso;
                        ret.Mensagem = retorno.Mensagem;
                    }
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar o cargo";
            }

            return ret;

        }

        /// <summary>
        /// Builds the ranking for the company, user and IdTipoRanking through PontuacaoBusiness,
        /// passing caminhoImagemPerfil as well; success copies only Data.
        /// </summary>
        public Retorno<RankingUsuarioDTO> SelectRanking(int IdEmpresa, int IdUsuario, int IdTipoRanking)
        {
            Retorno<RankingUsuarioDTO> retorno = new Retorno<RankingUsuarioDTO>();

            try
            {

                Retorno<RankingUsuarioDTO> retornoRanking = new PontuacaoBusiness().SelectRanking(IdEmpresa, IdUsuario, IdTipoRanking, caminhoImagemPerfil);

                if (retornoRanking.Sucesso)
                {
                    retorno.Data = retornoRanking.Data;
                }
                else
                {
                    retorno.Sucesso = retornoRanking.Sucesso;
                    retorno.Mensagem = retornoRanking.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o feed";
            }

            return retorno;
        }

        /// <summary>
        /// Returns all idiomas from IdiomaBusiness.GetAll, with the usual select copying.
        /// </summary>
        public Retorno<List<IdiomaDTO>> SelectIdioma(int IdUsuario)
        {

            Retorno<List<IdiomaDTO>> retorno = new Retorno<List<IdiomaDTO>>();

            try
            {

                Retorno<List<IdiomaDTO>> retornoIdioma = new IdiomaBusiness().GetAll();

                if (retornoIdioma.Sucesso)
                {
                    retorno.Data = retornoIdioma.Data;
                }
                else
                {
                    retorno.Sucesso = retornoIdioma.Sucesso;
                    retorno.Mensagem = retornoIdioma.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar Idioma";
            }

            return retorno;
        }

        /// <summary>
        /// Lists dicionario entries for the user and company through DicionarioBusiness. A reported
        /// failure keeps the business message, while an exception gets the fixed text below.
        /// </summary>
        public Retorno<List<DicionarioDTO>> SelectDicionario(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<DicionarioDTO>> retorno = new Retorno<List<DicionarioDTO>>();

            try
            {

                Retorno<List<DicionarioDTO>> retornoDicionario = new DicionarioBusiness().SelectDicionario(IdUsuario, IdEmpresa);

                if (retornoDicionario.Sucesso)
                {
                    retorno.Data = retornoDicionario.Data;
                }
                else
                {
                    retorno.Sucesso = retornoDicionario.Sucesso;
                    retorno.Mensagem = retornoDicionario.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar Dicionario";
            }

            return retorno;
        }
    }
}

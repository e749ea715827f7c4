/*
 * Exposes the category, subcategory, family, news and lead operations of the web service. Each
 * operation wraps one business class (…Business) or process object (Processo….Processar()) in a
 * Retorno envelope. The business layer decides success, and this layer decides which Data and
 * which messages reach the caller. The main call of each operation sits in a try whose catch turns
 * any exception into Sucesso false with a fixed text, dropping the exception details. The lead,
 * news and lookup queries also pass the class's caminhoIcones, caminhoArquivo or
 * caminhoImagemPerfil values down to the business layer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MibeTec.Global;
using MibeTec.Base;
using MibeTec.Leads;
using SydeRo;
using QualeMex.Global;
using QualeMex.Leads;
using ZenraVel.Retornos;
using MibeTec.Produtos;
using QualeMex.Base;
using MibeTec.Avaliacoes;
using System.Web.Script.Serialization;

namespace BririRex.Web.Global
{
    public partial class ServiceWebGlobal : IServiceWebGlobal
    {
        #region Categoria

        /// <summary>
        /// Runs the category registration through ProcessoCadastroCategoria and answers with fixed
        /// texts either way, so any message the process produced is dropped and no Data is returned
        /// on success.
        /// </summary>
        public Retorno InsertCategoria(CategoriaCadastroDTO categoria)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The as cast yields null when Processar returns something that is not a Retorno.
                // Reading Sucesso on that null throws inside the try, so the caller gets the catch
                // text rather than a crash.
                Retorno retornoProcesso = new ProcessoCadastroCategoria(categoria).Processar() as Retorno;

                if (retornoProcesso.Sucesso)
                {
                    // Copying Sucesso here is the same as assigning true, because this branch runs
                    // only when the process reported success.
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Categoria salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir categoria";
                }
            }
            catch (Exception)
            {
                // The catch says "inserir" while the rejected-by-process branch says "incluir", so
                // the two texts show whether the process refused the data or an exception was
                // thrown.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir categoria";
            }

            return retorno;
        }

        /// <summary>
        /// Goes straight to CategoriaBusiness.AlterarCategoria rather than through a process
        /// object. As with the insert, the business message is replaced by fixed texts on both
        /// outcomes.
        /// </summary>
        public Retorno AlterarCategoria(CategoriaCadastroDTO categoriaDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retornoProcesso = new CategoriaBusiness().AlterarCategoria(categoriaDTO);

                if (retornoProcesso.Sucesso)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Categoria alterado com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir categoria";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir categoria";
            }

            return retorno;
        }

        /// <summary>
        /// Loads one category by id. On success only Data is copied, so Sucesso and Mensagem stay
        /// as a new Retorno&lt;CategoriaCadastroDTO&gt; leaves them. On failure the business
        /// message is forwarded unchanged, unlike in the insert and update operations.
        /// </summary>
        public Retorno<CategoriaCadastroDTO> SelectCategoriaUpdate(int IdCategoria)
        {
            Retorno<CategoriaCadastroDTO> retorno = new Retorno<CategoriaCadastroDTO>();

            try
            {
                Retorno<CategoriaCadastroDTO> retornoSelect = new CategoriaBusiness().SelectCategoria(IdCategoria);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    // Sucesso is assigned false rather than copied, which gives the same value
                    // because this branch runs only when the business call reported failure.
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar categoria";
            }

            return retorno;
        }

        #endregion

        #region SubCategoria

        /// <summary>
        /// Returns the subcategory listing as a DataSet for one company, filtered by the Status
        /// flag and the free-text CampoBusca. SubCategoriaBusiness decides how those filters apply,
        /// such as what an empty CampoBusca matches.
        /// </summary>
        public Retorno<DataSet> SelectCadastroSubCategoria(int IdEmpresa, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoSelect = new SubCategoriaBusiness().SelectCadastroSubCategoria(IdEmpresa, Status, CampoBusca);

                if (retornoSelect.Sucesso)
                {
                    // Only Data is taken on success, so the caller reads rows from the DataSet and
                    // gets no success message.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    // Here the failure branch copies Sucesso instead of assigning false as the
                    // Select…Update operations do; both forms leave it false.
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar categoria";
            }

            return retorno;
        }

        /// <summary>
        /// Hands the id to SubCategoriaBusiness.AtivarDesativarSubCategoria, which decides the
        /// resulting state. On success only Data is passed back and no confirmation text is set, so
        /// callers should test Sucesso rather than Mensagem.
        /// </summary>
        public Retorno AtivarDesativarSubCategoria(int idSubCategoria)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoAtivarDesativar = new SubCategoriaBusiness().AtivarDesativarSubCategoria(idSubCategoria);

                if (retornoAtivarDesativar.Sucesso)
                {
                    // The non-generic Retorno also carries Data; whatever the business layer put
                    // there is passed through as is.
                    retorno.Data = retornoAtivarDesativar.Data;
                }
                else
                {
                    retorno.Sucesso = retornoAtivarDesativar.Sucesso;
                    retorno.Mensagem = retornoAtivarDesativar.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Any exception from the business call ends here with a generic text, and the
                // subcategory's state is whatever the business layer left it in.
                retorno.Mensagem = "erro ao Alterar!";
            }
            return retorno;
        }

        /// <summary>
        /// Same pattern as InsertCategoria, using ProcessoCadastroSubCategoria. It has fixed
        /// success and failure texts, drops the process message, and a null or non-Retorno result
        /// from Processar ends in the catch.
        /// </summary>
        public Retorno InsertSubCategoria(SubCategoriaCadastroDTO subCategoria)
        {
            Retorno retorno = new Retorno();
            try
            {
                // A null from the as cast throws on the next line and is reported with the catch
                // text below.
                Retorno retornoProcesso = new ProcessoCadastroSubCategoria(subCategoria).Processar() as Retorno;

                if (retornoProcesso.Sucesso)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "SubCategoria salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir subcategoria";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir subcategoria";
            }
            return retorno;
        }

        /// <summary>
        /// Updates through SubCategoriaBusiness.AlterarSubCategoria directly, with no process
        /// object, and reports only fixed texts.
        /// </summary>
        public Retorno AlterarSubCategoria(SubCategoriaCadastroDTO subCategoriaDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retornoProcesso = new SubCategoriaBusiness().AlterarSubCategoria(subCategoriaDTO);

                if (retornoProcesso.Sucesso)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "SubCategoria alterado com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir subCategoria";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir subcategoria";
            }
            return retorno;
        }

        /// <summary>
        /// Loads one subcategory by id. On success only Data is copied; on failure Sucesso is
        /// forced to false and the business message is forwarded.
        /// </summary>
        public Retorno<SubCategoriaCadastroDTO> SelectSubCategoriaUpdate(int IdSubCategoria)
        {
            Retorno<SubCategoriaCadastroDTO> retorno = new Retorno<SubCategoriaCadastroDTO>();

            try
            {
                Retorno<SubCategoriaCadastroDTO> retornoSelect = new SubCategoriaBusiness().SelectSubCategoria(IdSubCategoria);

                if (retornoSelect.Sucesso)
                {
                    // Sucesso is not touched on this path and keeps the value a freshly built
                    // Retorno<SubCategoriaCadastroDTO> has.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar subcategoria";
            }

            return retorno;
        }

        #endregion

        #region Familia

        /// <summary>
        /// Returns families as a DataSet for one company, filtered by Status and CampoBusca. The
        /// error text from FamiliaBusiness is forwarded when it reports failure.
        /// </summary>
        public Retorno<DataSet> SelectCadastroFamilia(int IdEmpresa, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoSelect = new FamiliaBusiness().SelectCadastroFamilia(IdEmpresa, Status, CampoBusca);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar familia";
            }

            return retorno;
        }

        /// <summary>
        /// Passes the family id to FamiliaBusiness.AtivarDesativarFamilia. Success yields only
        /// Data; failure forwards the business Sucesso and Mensagem; an exception gives the generic
        /// change-error text.
        /// </summary>
        public Retorno AtivarDesativarFamilia(int idFamilia)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoAtivarDesativar = new FamiliaBusiness().AtivarDesativarFamilia(idFamilia);

                if (retornoAtivarDesativar.Sucesso)
                {
                    retorno.Data = retornoAtivarDesativar.Data;
                }
                else
                {
                    retorno.Sucesso = retornoAtivarDesativar.Sucesso;
                    retorno.Mensagem = retornoAtivarDesativar.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";
            }
            return retorno;
        }

        /// <summary>
        /// Registers a family through ProcessoCadastroFamilia. The process message never reaches
        /// the caller; only the two fixed failure texts tell a refusal apart from an exception.
        /// </summary>
        public Retorno InsertFamilia(FamiliaCadastroDTO familia)
        {
            Retorno retorno = new Retorno();
            try
            {
                // As in the other inserts, a result that is not a Retorno becomes null and is
                // reported through the catch.
                Retorno retornoProcesso = new ProcessoCadastroFamilia(familia).Processar() as Retorno;

                if (retornoProcesso.Sucesso)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Familia salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir familia";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir familia";
            }
            return retorno;
        }

        /// <summary>
        /// Updates a family through FamiliaBusiness.AlterarFamilia and swaps the business message
        /// for fixed texts.
        /// </summary>
        public Retorno AlterarFamilia(FamiliaCadastroDTO familiaDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retornoProcesso = new FamiliaBusiness().AlterarFamilia(familiaDTO);

                if (retornoProcesso.Sucesso)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Familia alterado com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir familia";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir familia";
            }
            return retorno;
        }

        /// <summary>
        /// Loads one family by id for return in Data. The business failure message is passed on,
        /// and an exception gives the fixed family text.
        /// </summary>
        public Retorno<FamiliaCadastroDTO> SelectFamiliaUpdate(int IdFamilia)
        {
            Retorno<FamiliaCadastroDTO> retorno = new Retorno<FamiliaCadastroDTO>();

            try
            {
                Retorno<FamiliaCadastroDTO> retornoSelect = new FamiliaBusiness().SelectFamilia(IdFamilia);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar familia";
            }

            return retorno;
        }

        #endregion

        #region Noticia

        /// <summary>
        /// Returns the news listing as a DataSet for one company, filtered by Status and
        /// CampoBusca, in the same shape as the subcategory and family listings.
        /// </summary>
        public Retorno<DataSet> SelectCadastroNoticia(int IdEmpresa, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoSelect = new NoticiaBusiness().SelectCadastroNoticia(IdEmpresa, Status, CampoBusca);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar notícia";
            }

            return retorno;
        }

        /// <summary>
        /// Returns a typed List&lt;NoticiaDTO&gt; instead of a DataSet, filtered only by company
        /// and search text. With no Status argument, NoticiaBusiness.SelectNoticiaWeb alone decides
        /// which items appear.
        /// </summary>
        public Retorno<List<NoticiaDTO>> SelectNoticiaWeb(int IdEmpresa, string CampoBusca)
        {
            Retorno<List<NoticiaDTO>> retorno = new Retorno<List<NoticiaDTO>>();

            try
            {
                Retorno<List<NoticiaDTO>> retornoSelect = new NoticiaBusiness().SelectNoticiaWeb(IdEmpresa, CampoBusca);

                if (retornoSelect.Sucesso)
                {
                    // The list reference from the business result is handed on directly; no copy
                    // is made here.
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de notícias";
            }

            return retorno;
        }

        /// <summary>
        /// Passes the news id to NoticiaBusiness.AtivarDesativarNoticia. The response rules match
        /// the other activate/deactivate operations: Data on success, the business message on
        /// failure.
        /// </summary>
        public Retorno AtivarDesativarNoticia(int idNoticia)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno retornoAtivarDesativar = new NoticiaBusiness().AtivarDesativarNoticia(idNoticia);

                if (retornoAtivarDesativar.Sucesso)
                {
                    retorno.Data = retornoAtivarDesativar.Data;
                }
                else
                {
                    retorno.Sucesso = retornoAtivarDesativar.Sucesso;
                    retorno.Mensagem = retornoAtivarDesativar.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";
            }
            return retorno;
        }

        /// <summary>
        /// Registers a news item through ProcessoCadastroNoticia and answers with fixed texts only,
        /// in the same pattern as the other inserts.
        /// </summary>
        public Retorno InsertNoticia(NoticiaCadastroDTO Noticia)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retornoProcesso = new ProcessoCadastroNoticia(Noticia).Processar() as Retorno;

                if (retornoProcesso.Sucesso)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Notícia salva com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir notícia";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir notícia";
            }
            return retorno;
        }

        /// <summary>
        /// Unlike the category, subcategory and family updates, this runs a process object,
        /// ProcessoAlteracaoNoticia. The null-from-cast path therefore applies here too, and the
        /// process message is replaced by fixed texts.
        /// </summary>
        public Retorno AlterarNoticia(NoticiaCadastroDTO Noticia)
        {
            Retorno retorno = new Retorno();
            try
            {
                // A non-Retorno or null result from Processar throws on the next line and is
                // reported with the catch text.
                Retorno retornoProcesso = new ProcessoAlteracaoNoticia(Noticia).Processar() as Retorno;

                if (retornoProcesso.Sucesso)
                {
                    retorno.Sucesso = retornoProcesso.Sucesso;
                    retorno.Mensagem = "Notícia alterado com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir notícia";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir notícia";
            }
            return retorno;
        }

        /// <summary>
        /// Loads one news item by id through NoticiaBusiness.SelectNoticiaPortal, passing the
        /// class's caminhoArquivo value along with the id.
        /// </summary>
        public Retorno<NoticiaCadastroDTO> SelectNoticiaUpdate(int IdNoticia)
        {
            Retorno<NoticiaCadastroDTO> retorno = new Retorno<NoticiaCadastroDTO>();

            try
            {
                // caminhoArquivo is read at call time, so it must be set on this service instance
                // before the operation runs.
                Retorno<NoticiaCadastroDTO> retornoSelect = new NoticiaBusiness().SelectNoticiaPortal(IdNoticia, caminhoArquivo);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar notícia";
            }

            return retorno;
        }

        /// <summary>
        /// Runs ProcessoDesativarNoticiaMidia for the item identified by both the news id and the
        /// media id. It is the only activate/deactivate-style operation here that adds a fixed
        /// confirmation text on success.
        /// </summary>
        public Retorno DesativarNoticiaMidia(int IdNoticia, int IdMidia)
        {
            Retorno retorno = new Retorno();

            try
            {
                // As in the other process calls, a null from the as cast throws on the next line
                // and ends in the catch.
                Retorno retornoAtivarDesativar = new ProcessoDesativarNoticiaMidia(IdNoticia, IdMidia).Processar() as Retorno;

                if (retornoAtivarDesativar.Sucesso)
                {
                    // Data comes from the process, while Mensagem is overwritten with the fixed
                    // confirmation instead of the process's own text.
                    retorno.Data = retornoAtivarDesativar.Data;
                    retorno.Mensagem = "Imagem removida com sucesso!";
                }
                else
                {
                    retorno.Sucesso = retornoAtivarDesativar.Sucesso;
                    retorno.Mensagem = retornoAtivarDesativar.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";
            }
            return retorno;
        }

        #endregion

        #region Lead

        #region Select

        /// <summary>
        /// Lists leads for a company. The user and IdTipoCargo values, the search text, five int[]
        /// filters and the DataInicio–DataTermino range are forwarded unchanged to
        /// LeadBusiness.SelectLead, along with caminhoIcones. How null or empty arrays and the
        /// dates are read is decided there.
        /// </summary>
        public Retorno<List<LeadDTO>> SelectLead(int IdEmpresa, int IdUsuario, int IdTipoCargo, string CampoBusca, int[] IdTipoFaseLead, int[] IdTipoOrigemLead, int[] IdResponsavel, int[] IdTipoOpcaoLead, int[] IdTipoProdutoLead, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<LeadDTO>> retorno = new Retorno<List<LeadDTO>>();

            try
            {
                // The arguments must stay in the exact order LeadBusiness.SelectLead expects. Five
                // neighbouring parameters are all int[], so swapping two of them would still
                // compile but would filter on the wrong field.
                Retorno<List<LeadDTO>> retornoSelect = new LeadBusiness().SelectLead(
                        IdEmpresa,
                        IdUsuario,
                        IdTipoCargo,
                        CampoBusca,
                        IdTipoFaseLead,
                        IdTipoOrigemLead,
                        IdResponsavel,
                        IdTipoOpcaoLead,
                        IdTipoProdutoLead,
                        DataInicio,
                        DataTermino,
                        caminhoIcones
                    );

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar leads";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the history entries of one lead. caminhoIcones is passed along with the lead id,
        /// and the business failure message is forwarded.
        /// </summary>
        public Retorno<List<HistoricoLeadDTO>> SelectHistoricoLead(int IdLead)
        {
            Retorno<List<HistoricoLeadDTO>> retorno = new Retorno<List<HistoricoLeadDTO>>();

            try
            {
                Retorno<List<HistoricoLeadDTO>> retornoSelect = new LeadBusiness().SelectHistoricoLead(IdLead, caminhoIcones);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar historico leads";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the map-history entries of one lead, built by
        /// LeadBusiness.SelectMapaHistoricoLead from the same id and caminhoIcones. Its catch text
        /// is the same as for the plain history.
        /// </summary>
        public Retorno<List<MapaHistoricoLeadDTO>> SelectMapaHistoricoLead(int IdLead)
        {
            Retorno<List<MapaHistoricoLeadDTO>> retorno = new Retorno<List<MapaHistoricoLeadDTO>>();

            try
            {
                Retorno<List<MapaHistoricoLeadDTO>> retornoSelect = new LeadBusiness().SelectMapaHistoricoLead(IdLead, caminhoIcones);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar historico leads";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the products of interest already linked to one lead. No path value is passed,
        /// unlike the other lead queries.
        /// </summary>
        public Retorno<List<LeadProdutoInteresseDTO>> SelectLeadProdutoInteresse(int IdLead)
        {
            Retorno<List<LeadProdutoInteresseDTO>> retorno = new Retorno<List<LeadProdutoInteresseDTO>>();

            try
            {
                Retorno<List<LeadProdutoInteresseDTO>> retornoSelect = new LeadBusiness().SelectLeadProdutoInteresse(IdLead);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar interesses";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the selectable products of interest for a company as a DataSet, narrowed by
        /// CampoBusca. It is keyed by company, not by lead, unlike SelectLeadProdutoInteresse.
        /// </summary>
        public Retorno<DataSet> SelectProdutoInteresseLead(int IdEmpresa, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoSelect = new LeadBusiness().SelectProdutoInteresseLead(IdEmpresa, CampoBusca);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar interesses";
            }

            return retorno;
        }

        /// <summary>
        /// Loads a single lead by id, with caminhoIcones passed as in the list query, and returns
        /// it in Data or forwards the business error.
        /// </summary>
        public Retorno<LeadDTO> SelectLeadPorId(int IdLead)
        {
            Retorno<LeadDTO> retorno = new Retorno<LeadDTO>();

            try
            {
                Retorno<LeadDTO> retornoSelect = new LeadBusiness().SelectLeadPorId(IdLead, caminhoIcones);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar leads";
            }

            return retorno;
        }

        /// <summary>
        /// Returns a company's activity types, with caminhoIcones passed so
        /// LeadBusiness.SelectTipoAtividadeLead receives the same value as the other icon-aware
        /// queries.
        /// </summary>
        public Retorno<List<TipoAtividadeLeadDTO>> SelectTipoAtividadeLead(int IdEmpresa)
        {
            Retorno<List<TipoAtividadeLeadDTO>> retorno = new Retorno<List<TipoAtividadeLeadDTO>>();

            try
            {
                Retorno<List<TipoAtividadeLeadDTO>> retornoSelect = new LeadBusiness().SelectTipoAtividadeLead(IdEmpresa, caminhoIcones);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar os tipos de atividade";
            }

            return retorno;
        }

        /// <summary>
        /// Returns a company's lead phase types. These presumably supply values for the
        /// IdTipoFaseLead filter of SelectLead.
        /// </summary>
        public Retorno<List<TipoFaseLeadDTO>> SelectTipoFaseLead(int IdEmpresa)
        {
            Retorno<List<TipoFaseLeadDTO>> retorno = new Retorno<List<TipoFaseLeadDTO>>();

            try
            {
                Retorno<List<TipoFaseLeadDTO>> retornoSelect = new LeadBusiness().SelectTipoFaseLead(IdEmpresa);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar os tipos de fase";
            }

            return retorno;
        }

        /// <summary>
        /// Returns a company's lead origin types, in the same way as the phase types.
        /// </summary>
        public Retorno<List<TipoOrigemLeadDTO>> SelectTipoOrigemLead(int IdEmpresa)
        {
            Retorno<List<TipoOrigemLeadDTO>> retorno = new Retorno<List<TipoOrigemLeadDTO>>();

            try
            {
                Retorno<List<TipoOrigemLeadDTO>> retornoSelect = new LeadBusiness().SelectTipoOrigemLead(IdEmpresa);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar os tipos de origem";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the people responsible for one lead. caminhoImagemPerfil is passed rather than
        /// caminhoIcones.
        /// </summary>
        public Retorno<List<ResponsavelLeadDTO>> SelectResponsavelLead(int IdLead)
        {
            Retorno<List<ResponsavelLeadDTO>> retorno = new Retorno<List<ResponsavelLeadDTO>>();

            try
            {
                Retorno<List<ResponsavelLeadDTO>> retornoSelect = new LeadBusiness().SelectResponsavelLead(IdLead, caminhoImagemPerfil);

                if (retornoSelect.Sucesso)
                {
                    retorno.Data = retornoSelect.Data;
                }
                else
                {
                    retorno.Sucesso = retornoSelect.Sucesso;
                    retorno.Mensagem = retornoSelect.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar leads";
            }

            return retorno;
        }

        #endregion

        #region Insert

        /// <summary>
        /// Saves a lead through ProcessoLead, where an Id of 0 marks a new lead. For a new lead a
        /// JSON snapshot is stored first and its id is attached to the DTO. Unlike the catalogue
        /// operations, the process's own Mensagem and Data are forwarded, so the caller sees
        /// whatever ProcessoLead reports.
        /// </summary>
        public Retorno InsertUpdateLead(LeadDTO lead)
        {
            var retorno = new Retorno();

            // Only new leads get a snapshot; an existing lead keeps whatever IdJsonRetorno the
            // incoming DTO carries.
            if (lead.Id == 0)
            {
                // The lead is serialized before IdJsonRetorno and LeadWeb are assigned, so the
                // stored JSON is the lead exactly as received. This call sits outside the try, so
                // an exception here reaches the caller instead of becoming a Retorno.
                Retorno<int> jsonRetornoPrilevia = new JsonRetornoBusiness()
                    .InsertJsonRetorno(new JavaScriptSerializer().Serialize(lead), null, (int)ZenraVel.Enums.EnumTipoJsonRetorno.Lead);
                // Data is taken without checking Sucesso, so the DTO gets whatever Data holds even
                // if the snapshot insert reported failure.
                lead.IdJsonRetorno = jsonRetornoPrilevia.Data;
            }

            try
            {
                using (var ctx = new Context())
                {
                    // Every lead saved through this operation, new or existing, is marked LeadWeb
                    // true, overriding the value the caller sent.
                    lead.LeadWeb = true;

                    // The as cast gives null for a non-Retorno result; the Sucesso check then
                    // throws and the catch reports the save error.
                    Retorno retornoProcesso = new ProcessoLead(lead).Processar() as Retorno;

                    if (retornoProcesso.Sucesso)
                    {
                        // On success all three fields are forwarded, so an id or message produced
                        // by ProcessoLead reaches the caller unchanged.
                        retorno.Data = retornoProcesso.Data;
                        retorno.Sucesso = retornoProcesso.Sucesso;
                        retorno.Mensagem = retornoProcesso.Mensagem;
                    }
                    else
                    {
                        // On failure only Sucesso and Mensagem are forwarded; any Data the process
                        // set is not returned.
                        retorno.Sucesso = retornoProcesso.Sucesso;
                        retorno.Mensagem = retornoProcesso.Mensagem;
                    }
                }
            }
            catch (Exception)
            {
                // A snapshot stored above is not removed on this path, so a failed new lead still
                // leaves its JSON row.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o lead";
            }

            return retorno;
        }

        /// <summary>
        /// Sends the lead to LeadBusiness.UpdateFaseLead without the snapshot step or the LeadWeb
        /// flag, and forwards the result exactly as InsertUpdateLead does.
        /// </summary>
        public Retorno UpdateFaseLead(LeadDTO lead)
        {
            var retorno = new Retorno();

            try
            {
                using (var ctx = new Context())
                {
                    // The as cast gives null for a non-Retorno result; the Sucesso check then
                    // throws and the catch reports the save error.
                    Retorno retornoProcesso = new LeadBusiness().UpdateFaseLead(lead) as Retorno;

                    if (retornoProcesso.Sucesso)
                    {
                        retorno.Data = retornoProcesso.Data;
                        retorno.Sucesso = retornoProcesso.Sucesso;
                        retorno.Mensagem = retornoProcesso.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = retornoProcesso.Sucesso;
                        retorno.Mensagem = retornoProcesso.Mensagem;
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o lead";
            }

            return retorno;
        }

        /// <summary>
        /// Creates a Context and passes it to ResponsavelLeadBusiness.InsertResponsavelLead, so the
        /// insert runs on that context. The using block disposes it once the call returns or
        /// throws, so the business layer must not keep it beyond the call.
        /// </summary>
        public Retorno InsertResponsavelLead(ResponsavelLeadDTO responsavelLead)
        {
            var retorno = new Retorno();

            try
            {
                using (var ctx = new Context())
                {
                    // var keeps whatever type the business method returns; only its Data, Sucesso
                    // and Mensagem are read below.
                    var retornoBusiness = new ResponsavelLeadBusiness().InsertResponsavelLead(ctx, responsavelLead);

                    if (retornoBusiness.Sucesso)
                    {
                        // Data, Sucesso and Mensagem pass through on success, so the business
                        // layer chooses the confirmation text.
                        retorno.Data = retornoBusiness.Data;
                        retorno.Sucesso = retornoBusiness.Sucesso;
                        retorno.Mensagem = retornoBusiness.Mensagem;
                    }
                    else
                    {
                        retorno.Sucesso = retornoBusiness.Sucesso;
                        retorno.Mensagem = retornoBusiness.Mensagem;
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // An exception from the business call or from creating the Context ends here, with
                // the context disposed by the using block if it was created.
                retorno.Mensagem = "Ocorreu um erro ao salvar o responsável do lead";
            }

            return retorno;
        }

        /// <summary>
        /// Links a product of interest to a lead through LeadProdutoInteresseBusiness, inside its
        /// own Context that the using block disposes when the call ends.
        /// </summary>
        public Retorno InsertLeadProdutoInteresse(InsertLeadProdutoInteresseDTO leadProdutoInteresse)
        {
            var retorno = new Retorno();

            try
            {
                using (var ctx = new Context())
                {
                    // The context is passed explicitly, so the business method works on the
                    // instance created here rather than opening its own.
                    var retornoBusiness = new LeadProdutoInteresseBusiness().InsertLeadProdutoInteresse(ctx, leadProdutoInteresse);

                    if (retornoBusiness.Sucesso)
                    {
                        retorno.Data = retornoBusiness.Data;
                        retorno.Sucesso = retornoBusiness.Sucesso;
                        retorno.Mensagem = retornoBusiness.Mensagem;
                    }
                    else
                    {
                        // On failure the business Sucesso and Mensagem are forwarded and Data
                        // stays unset.
                        retorno.Sucesso = retornoBusiness.Sucesso;
                        retorno.Mensagem = retornoBusiness.Mensagem;
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // An exception anywhere in the block is reported with this fixed text; the caller
                // gets no detail about which step failed.
                retorno.Mensagem = "Ocorreu um erro ao salvar o produto de interesse do lead";
            }

            return retorno;
        }
        #endregion

        #endregion
    }
}

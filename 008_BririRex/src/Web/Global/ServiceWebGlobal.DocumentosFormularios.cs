/*
 * Wraps calls to business and process objects in Retorno results for the caller. Each method
 * builds a fresh business or process object, calls one method on it, and copies some or all of
 * Data, Sucesso and Mensagem from its result. No state is shared between methods. Three methods
 * open a Context and hand it to the business call: InsertUpdateFacilitiesCronogramaTarefas,
 * TransferirFacilitiesCronogramaTarefas and InsertEPI. Every method catches any exception from the
 * business call and turns it into Sucesso false with a fixed message, so callers never receive the
 * exception itself.
 */
using MibeTec.DocumentoAssinaturas;
using MibeTec.EPIs;
using MibeTec.Formularios;
using MibeTec.FormularioEditavel;
using MibeTec.Relatorios;
using MibeTec.Roteiros;
using MibeTec.ServicosFacilities;
using SydeRo;
using QualeMex.Clientes;
using QualeMex.DocumentoAssinaturas;
using QualeMex.EPIs;
using QualeMex.Formularios;
using QualeMex.FormularioEditavel;
using QualeMex.Global;
using QualeMex.Relatorios;
using QualeMex.Roteiro;
using QualeMex.ServicosFacilities;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;

namespace BririRex.Web.Global
{
    public partial class ServiceWebGlobal : IServiceWebGlobal
    {
        #region Cronograma Tarefas

        /// <summary>
        /// Saves the DTO through FacilitiesCronogramaTarefasBusiness, using a Context opened here,
        /// and replaces the business message with fixed texts. On success the caller gets the
        /// business Data and Sucesso plus "Tarefa salva com sucesso". On failure only Sucesso is
        /// copied, so Data stays unset.
        /// </summary>
        public Retorno InsertUpdateFacilitiesCronogramaTarefas(FacilitiesCronogramaTarefasDTO FacilitiesCronogramaTarefas)
        {
            Retorno retorno = new Retorno();
            // The Context is created before the try, so an exception from its constructor reaches
            // the caller rather than becoming a failed Retorno. The using disposes it once the
            // business call has returned or thrown, so the business method must finish all work
            // with it before returning.
            using (Context context = new Context())
            {
                try
                {
                    var ret = new FacilitiesCronogramaTarefasBusiness().InsertUpdateFacilitiesCronogramaTarefas(context, FacilitiesCronogramaTarefas);
                    // Example: the business returns Sucesso false with its own Mensagem. That text
                    // is dropped, and the caller reads "Ocorreu um erro ao salvar a tarefa".
                    if (ret.Sucesso)
                    {
                        retorno.Data = ret.Data;
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = "Tarefa salva com sucesso";
                    }
                    else
                    {
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = "Ocorreu um erro ao salvar a tarefa";
                    }
                }
                catch (Exception)
                {
                    // The exception object is discarded. The caller gets the same Sucesso false
                    // and the same text as for a business failure, so the two cases cannot be told
                    // apart from the Retorno.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a tarefa";
                }
            }

            return retorno;
        }

        /// <summary>
        /// Same flow as InsertUpdateFacilitiesCronogramaTarefas, but it calls
        /// TransferirFacilitiesCronogramaTarefas on the business object. The fixed success and
        /// failure texts are identical to the save's, so a caller cannot tell a transfer from a
        /// save by the message alone.
        /// </summary>
        public Retorno TransferirFacilitiesCronogramaTarefas(FacilitiesCronogramaTarefasDTO FacilitiesCronogramaTarefas)
        {
            Retorno retorno = new Retorno();
            using (Context context = new Context())
            {
                try
                {
                    // The business method receives the Context owned by the using above and must
                    // finish with it before this block ends, because it is disposed right after
                    // the result is copied.
                    var ret = new FacilitiesCronogramaTarefasBusiness().TransferirFacilitiesCronogramaTarefas(context, FacilitiesCronogramaTarefas);
                    if (ret.Sucesso)
                    {
                        retorno.Data = ret.Data;
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = "Tarefa salva com sucesso";
                    }
                    else
                    {
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = "Ocorreu um erro ao salvar a tarefa";
                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a tarefa";
                }
            }

            return retorno;
        }
        #endregion
        #region EPI
        /// <summary>
        /// Returns the EstoqueEPIDTO list that EstoqueEPIBusiness.SelectUsuarioEPI gives for
        /// IdUsuario. No Context is opened here, unlike InsertEPI below.
        /// </summary>
        public Retorno<List<EstoqueEPIDTO>> SelectUsuarioEPI(int IdUsuario)
        {
            Retorno<List<EstoqueEPIDTO>> retorno = new Retorno<List<EstoqueEPIDTO>>();
            try
            {
                var retBusiness = new EstoqueEPIBusiness().SelectUsuarioEPI(IdUsuario);

                // On success only Data is copied, so Sucesso and Mensagem keep whatever a new
                // Retorno starts with. On failure the business Sucesso and Mensagem pass through
                // unchanged. For example, a business message "X" reaches the caller as "X".
                if (retBusiness.Sucesso)
                    retorno.Data = retBusiness.Data;
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                // Any exception from the business call ends here as Sucesso false with a fixed
                // text, whatever the exception was.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o cronograma";
            }
            return retorno;
        }
        /// <summary>
        /// Calls EstoqueEPIBusiness.AtivarDesativar for Id. Unlike the select methods, the success
        /// branch copies the business Mensagem as well as Data. Sucesso is copied only on failure.
        /// </summary>
        public Retorno AtivarDesativarEstoqueEPI(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                var ret = new EstoqueEPIBusiness().AtivarDesativar(Id);

                // Example: the business succeeds with Data d and Mensagem "M". The caller gets d
                // and "M", and Sucesso keeps its starting value.
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da tarefa!";
            }
            return retorno;
        }

        /// <summary>
        /// Inserts the DTO through EstoqueEPIBusiness.InsertEPI inside a Context opened here, in
        /// the same shape as the schedule save. On success the caller gets business Data and
        /// Sucesso with a fixed message. On failure the caller gets only Sucesso and a fixed
        /// message.
        /// </summary>
        public Retorno InsertEPI(EstoqueEPIDTO estoqueEPIDTO)
        {
            Retorno retorno = new Retorno();
            // As above, the Context constructor runs outside the try, and disposal happens after
            // the result has been copied into retorno.
            using (Context context = new Context())
            {
                try
                {
                    var ret = new EstoqueEPIBusiness().InsertEPI(context, estoqueEPIDTO);
                    // Both branches discard the business Mensagem in favour of fixed texts. A
                    // business failure and an exception therefore give the same message.
                    if (ret.Sucesso)
                    {
                        retorno.Data = ret.Data;
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = "EPI salva com sucesso";
                    }
                    else
                    {
                        retorno.Sucesso = ret.Sucesso;
                        retorno.Mensagem = "Ocorreu um erro ao salvar a tarefa";
                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a tarefa";
                }
            }

            return retorno;
        }
        #endregion
        #region
        /// <summary>
        /// Passes the RoteiroDTO to RoteiroBusiness.InsertRoteiro. Both branches copy Sucesso and
        /// the business Mensagem, but only success copies Data, so a failed insert reaches the
        /// caller with Data unset.
        /// </summary>
        public Retorno InsertRoteiro(RoteiroDTO roteiro)
        {
            Retorno retorno = new Retorno();
            try
            {
                // No Context is created or passed here; the business call takes only the DTO.
                var ret = new RoteiroBusiness().InsertRoteiro(roteiro);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir roteiro";
            }
            return retorno;
        }

        /// <summary>
        /// Returns the DataSet from RoteiroBusiness.SelectRoteiro for IdUsuario. Success copies
        /// only Data, and failure forwards the business Sucesso and Mensagem.
        /// </summary>
        public Retorno<DataSet> SelectRoteiro(int IdUsuario)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                var retBusiness = new RoteiroBusiness().SelectRoteiro(IdUsuario);

                // Example: success with a DataSet of two tables hands that same DataSet reference
                // to the caller, with Mensagem left as a new Retorno has it.
                if (retBusiness.Sucesso)
                    retorno.Data = retBusiness.Data;
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o Roteiro";
            }
            return retorno;
        }

        /// <summary>
        /// Calls RoteiroBusiness.AtivarDesativarRoteiro for idRoteiro. On success only Data is
        /// copied, so any business Mensagem is lost. On failure Sucesso and Mensagem are forwarded.
        /// </summary>
        public Retorno AtivarDesativarRoteiro(int idRoteiro)
        {
            Retorno retorno = new Retorno();
            try
            {
                var ret = new RoteiroBusiness().AtivarDesativarRoteiro(idRoteiro);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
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
        /// Passes both id arrays and the Ativo flag unchanged to
        /// RoteiroBusiness.BuscaClienteDiaSemana. Nothing here checks for null or empty arrays, so
        /// their meaning is decided by the business call.
        /// </summary>
        public Retorno<DataSet> BuscaClienteDiaSemana(int[] IdCliente, int[] IdDiaSemana, bool Ativo)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                var retBusiness = new RoteiroBusiness().BuscaClienteDiaSemana(IdCliente, IdDiaSemana, Ativo);

                // Success copies only Data. Failure forwards the business Sucesso and Mensagem,
                // and an exception gives a fixed text.
                if (retBusiness.Sucesso)
                    retorno.Data = retBusiness.Data;
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o roteiro";
            }
            return retorno;
        }
        #endregion
        #region Formulario Externo
        /// <summary>
        /// Passes IdEmpresa, Tag and TipoCronograma unchanged to
        /// FormularioExternoBusiness.SelectFormularioExterno. Tag is not trimmed or checked for
        /// null here.
        /// </summary>
        public Retorno<FormularioExternoDTO> SelectFormularioExterno(int IdEmpresa, string Tag, int TipoCronograma)
        {
            Retorno<FormularioExternoDTO> retorno = new Retorno<FormularioExternoDTO>();
            try
            {
                var retBusiness = new FormularioExternoBusiness().SelectFormularioExterno(IdEmpresa, Tag, TipoCronograma);

                // Success copies only the FormularioExternoDTO. Failure forwards the business
                // status and message unchanged.
                if (retBusiness.Sucesso)
                    retorno.Data = retBusiness.Data;
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o formulário externo";
            }
            return retorno;
        }

        /// <summary>
        /// Hands the submitted response to ProcessoRespostaFacilitiesCronogramaTarefas.Processo
        /// rather than to a Business class. Its Mensagem is forwarded in both branches, and its
        /// Data only on success.
        /// </summary>
        public Retorno InsertFacilitiesCronograma(RespostaFacilitiesCronogramaTarefasDTO respostaFacilitiesCronogramaTarefas)
        {
            Retorno retorno = new Retorno();
            try
            {
                // A new process object is built per call, so nothing carries over between
                // submissions.
                var ret = new ProcessoRespostaFacilitiesCronogramaTarefas().Processo(respostaFacilitiesCronogramaTarefas);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir preenchimento do cronograma";
            }
            return retorno;
        }
        #endregion
        #region Documento Assinatura

        /// <summary>
        /// Passes Id plus the class member caminhoDocumentoAssinatura to
        /// DocumentoAssinaturaBusiness. This is the only call in this file that receives a value
        /// beyond the method's own parameters.
        /// </summary>
        public Retorno<DocumentoAssinaturaDTO> SelectDocumentoAssinaturaPorId(int Id)
        {
            Retorno<DocumentoAssinaturaDTO> retorno = new Retorno<DocumentoAssinaturaDTO>();
            try
            {
                var retBusiness = new DocumentoAssinaturaBusiness().SelectDocumentoAssinaturaPorId(Id, caminhoDocumentoAssinatura);

                // Success copies only the DocumentoAssinaturaDTO. Failure forwards the business
                // Sucesso and Mensagem.
                if (retBusiness.Sucesso)
                    retorno.Data = retBusiness.Data;
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o documento";
            }
            return retorno;
        }

        /// <summary>
        /// Forwards the four filters unchanged to
        /// DocumentoAssinaturaBusiness.SelectDocumentoAssinatura and returns its DataSet.
        /// CampoBusca is not trimmed or checked for null here.
        /// </summary>
        public Retorno<DataSet> SelectDocumentoAssinatura(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                var retBusiness = new DocumentoAssinaturaBusiness().SelectDocumentoAssinatura(IdEmpresa, IdUsuario, Status, CampoBusca);

                if (retBusiness.Sucesso)
                    retorno.Data = retBusiness.Data;
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o documento";
            }
            return retorno;
        }

        /// <summary>
        /// Same parameters and the same result handling as SelectDocumentoAssinatura; only the
        /// business method called differs. A change to the error handling of one should be matched
        /// in the other.
        /// </summary>
        public Retorno<DataSet> SelectDocumentoAssinaturaExtrair(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                var retBusiness = new DocumentoAssinaturaBusiness().SelectDocumentoAssinaturaExtrair(IdEmpresa, IdUsuario, Status, CampoBusca);

                if (retBusiness.Sucesso)
                    retorno.Data = retBusiness.Data;
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o documento";
            }
            return retorno;
        }

        /// <summary>
        /// Calls DocumentoAssinaturaBusiness.AtivarDesativar for Id. Success copies only Data.
        /// Failure forwards the business status and message, and an exception gives "erro ao
        /// Alterar!".
        /// </summary>
        public Retorno AtivarDesativarDocumentoAssinatura(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                var ret = new DocumentoAssinaturaBusiness().AtivarDesativar(Id);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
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
        /// Saves through DocumentoAssinaturaBusiness.InsertUpdateDocumentoAssinatura. Neither
        /// branch copies Data, so a caller cannot read anything the business returned, and both
        /// branches use fixed messages.
        /// </summary>
        public Retorno InsertUpdateDocumentoAssinatura(DocumentoAssinaturaDTO documentoAssinatura)
        {
            Retorno retorno = new Retorno();
            try
            {
                var ret = new DocumentoAssinaturaBusiness().InsertUpdateDocumentoAssinatura(documentoAssinatura);
                // The success text is the same fixed string whatever the business call did with
                // the DTO.
                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "Documento alterado com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir documento";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir documento";
            }
            return retorno;
        }

        /// <summary>
        /// Takes no input and returns the MesesAnoDTO list from
        /// DocumentoAssinaturaBusiness.SelectMesesAno. Success copies only Data.
        /// </summary>
        public Retorno<List<MesesAnoDTO>> SelectMesesAno()
        {
            Retorno<List<MesesAnoDTO>> retorno = new Retorno<List<MesesAnoDTO>>();
            try
            {
                var ret = new DocumentoAssinaturaBusiness().SelectMesesAno();

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o documento";
            }
            return retorno;
        }
        #endregion
        #region Formulario Publico
        /// <summary>
        /// Passes the image DTO to ProcessoRespostaMidiaEPI.InsertImagemFuncionalidadeIndicador.
        /// Sucesso and Mensagem are forwarded in both branches, and Data only on success.
        /// </summary>
        public Retorno InsertImagemFuncionalidadeIndicador(ImagemFuncionalidadeIndicadorDTO funcionalidadeIndicadorImagem)
        {
            Retorno retorno = new Retorno();
            try
            {
                var ret = new ProcessoRespostaMidiaEPI().InsertImagemFuncionalidadeIndicador(funcionalidadeIndicadorImagem);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir preenchimento do cronograma";
            }
            return retorno;
        }
        #endregion
        #region Formulário Editável

        /// <summary>
        /// Builds a ProcessoFormularioEditavel around the DTO and runs Processar. The DTO goes to
        /// the constructor, so each request needs its own processor instance. No Data is returned;
        /// only Sucesso and a fixed text.
        /// </summary>
        public Retorno InsertFormualrioEditavel(FormularioEditavelDTO formularioEditavel)
        {
            Retorno retorno = new Retorno();

            try
            {
                // Example: Processar returns Sucesso false with any message. The caller gets false
                // and "Erro ao incluir", while an exception gives "Erro ao inserir".
                var ret = new ProcessoFormularioEditavel(formularioEditavel).Processar();
                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir";
            }

            return retorno;
        }
        /// <summary>
        /// Forwards all eight filters, in their declared order, to
        /// FormularioEditavelBusiness.SelectRetornoFormularioEditavelCadastro. The arrays and date
        /// range are not validated here, so a DataInicio later than DataTermino reaches the
        /// business call as given.
        /// </summary>
        public Retorno<DataSet> SelectRetornoFormularioEditavelCadastro(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdCliente, int[] IdStatus, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var ret = new FormularioEditavelBusiness().SelectRetornoFormularioEditavelCadastro(IdEmpresa, IdUsuarioLogado, IdUsuario, IdCliente, IdStatus, IdFormulario, DataInicio, DataTermino);
                // Success copies only the DataSet. Failure forwards the business Sucesso and
                // Mensagem.
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Passes IdFormularioEditavel and the Interno flag to the business method and returns its
        /// RetornoFormularioEditavelDTO list. Success copies only Data.
        /// </summary>
        public Retorno<List<RetornoFormularioEditavelDTO>> SelectRetornoFormularioEditavelPorId(int IdFormularioEditavel, bool Interno)
        {
            Retorno<List<RetornoFormularioEditavelDTO>> retorno = new Retorno<List<RetornoFormularioEditavelDTO>>();

            try
            {
                var ret = new FormularioEditavelBusiness().SelectRetornoFormularioEditavelPorId(IdFormularioEditavel, Interno);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the FormularioEditavelDTO that the business gives for IdFormularioEditavel,
        /// wrapped the same way as the other select methods.
        /// </summary>
        public Retorno<FormularioEditavelDTO> SelectFormularioEditavelPorId(int IdFormularioEditavel)
        {
            Retorno<FormularioEditavelDTO> retorno = new Retorno<FormularioEditavelDTO>();

            try
            {
                var ret = new FormularioEditavelBusiness().SelectFormularioEditavelPorId(IdFormularioEditavel);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Forwards the answer list, the form, the logged user's IdTipoCargoUsuarioLogado and the
        /// arquivo list to FormularioEditavelBusiness.UpdateRespostaEditavel. Only Sucesso and a
        /// fixed message come back.
        /// </summary>
        public Retorno UpdateRespostaEditavel(List<RespostaEditavelDTO> respostaEditavel, FormularioEditavelDTO formularioEditavel, int IdTipoCargoUsuarioLogado, List<string> arquivo)
        {
            Retorno retorno = new Retorno();
            try
            {
                var ret = new FormularioEditavelBusiness().UpdateRespostaEditavel(respostaEditavel, formularioEditavel, IdTipoCargoUsuarioLogado, arquivo);
                // A business failure and an exception both end as "Erro ao salvar", so the caller
                // cannot distinguish them.
                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar";
            }
            return retorno;
        }

        /// <summary>
        /// Sends the whole listaRelatorios with IdUsuario to the business in one call, so the
        /// caller gets a single Sucesso for the batch rather than one per item.
        /// </summary>
        public Retorno UpdateRespostaEditavelMassa(List<FormularioEditavelMassaDTO> listaRelatorios, int IdUsuario)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The list is passed as is; no check for null or an empty list happens here.
                var ret = new FormularioEditavelBusiness().UpdateRespostaEditavelMassa(listaRelatorios, IdUsuario);
                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar";
            }
            return retorno;
        }

        /// <summary>
        /// Forwards formularioEditavel, arquivo and IdUsuario to
        /// FormularioEditavelBusiness.AlteraStatusRelatorio in that order. The result reduces to
        /// Sucesso with a fixed message.
        /// </summary>
        public Retorno AlteraStatusRelatorio(FormularioEditavelDTO formularioEditavel, List<string> arquivo, int IdUsuario)
        {
            Retorno retorno = new Retorno();
            try
            {
                var ret = new FormularioEditavelBusiness().AlteraStatusRelatorio(formularioEditavel, arquivo, IdUsuario);
                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "salvo com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the ClienteEmailDTO list from FormularioEditavelBusiness.SelectClienteEmail for
        /// IdCliente. Success copies only Data, and failure forwards the business message.
        /// </summary>
        public Retorno<List<ClienteEmailDTO>> SelectClienteEmail(int IdCliente)
        {
            Retorno<List<ClienteEmailDTO>> retorno = new Retorno<List<ClienteEmailDTO>>();
            try
            {
                var ret = new FormularioEditavelBusiness().SelectClienteEmail(IdCliente);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }

            return retorno;
        }
        #endregion
        #region Relatório Final
        /// <summary>
        /// Forwards the company, the logged user, the user and client arrays and the date range to
        /// RelatorioFinalBusiness.SelectRelatorioFinal, and returns its DataSet. None of these
        /// values is checked here.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioFinal(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var ret = new RelatorioFinalBusiness().SelectRelatorioFinal(IdEmpresa, IdUsuarioLogado, IdUsuario, IdCliente, DataInicio, DataTermino);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the RelatorioFinalDTO for Id. Success copies only Data, and failure forwards the
        /// business Sucesso and Mensagem.
        /// </summary>
        public Retorno<RelatorioFinalDTO> SelectRelatorioFinalPorId(int Id)
        {
            Retorno<RelatorioFinalDTO> retorno = new Retorno<RelatorioFinalDTO>();

            try
            {
                var ret = new RelatorioFinalBusiness().SelectRelatorioFinalPorId(Id);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Calls RelatorioFinalBusiness.AtivarDesativar for Id. Success copies only Data, and an
        /// exception gives "erro ao Alterar!".
        /// </summary>
        public Retorno AtivarDesativarRelatorioFinal(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                var ret = new RelatorioFinalBusiness().AtivarDesativar(Id);

                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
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
        /// Saves through RelatorioFinalBusiness.InsertUpdateRelatorioFinal with the logged user's
        /// IdTipoCargoUsuarioLogado and the arquivo list. No Data is copied back, and every outcome
        /// carries a fixed message.
        /// </summary>
        public Retorno InsertUpdateRelatorioFinal(RelatorioFinalDTO relatorioFinal, int IdTipoCargoUsuarioLogado, List<string> arquivo)
        {
            Retorno retorno = new Retorno();
            try
            {
                var ret = new RelatorioFinalBusiness().InsertUpdateRelatorioFinal(relatorioFinal, IdTipoCargoUsuarioLogado, arquivo);

                // Example: the business fails with its own message. The caller reads "Erro ao
                // incluir relatório", while an exception gives "Erro ao inserir relatório".
                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "Relatório alterado com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir relatório";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir relatório";
            }
            return retorno;
        }
        #endregion
        #region Solicitação Externa
        /// <summary>
        /// Forwards IdEmpresa, IdUsuarioLogado, the IdStatus array and the date range to
        /// SolicitacaoExternaBusiness.SelectSolicitacaoExterna, and returns its DataSet. Success
        /// copies only Data.
        /// </summary>
        public Retorno<DataSet> SelectSolicitacaoExterna(int IdEmpresa, int IdUsuarioLogado, int[] IdStatus, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                var ret = new SolicitacaoExternaBusiness().SelectSolicitacaoExterna(IdEmpresa, IdUsuarioLogado, IdStatus, DataInicio, DataTermino);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the RetornoSolicitacaoExternaDTO for Id from SolicitacaoExternaBusiness. Failure
        /// forwards the business Sucesso and Mensagem, and an exception gives a fixed text.
        /// </summary>
        public Retorno<RetornoSolicitacaoExternaDTO> SelectSolicitacaoExternaPorId(int Id)
        {
            Retorno<RetornoSolicitacaoExternaDTO> retorno = new Retorno<RetornoSolicitacaoExternaDTO>();

            try
            {
                var ret = new SolicitacaoExternaBusiness().SelectSolicitacaoExternaPorId(Id);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar o relatório!";
            }

            return retorno;
        }
        #endregion
    }
}

/*
 * Forwards web service requests to business-layer classes and wraps their results in Retorno
 * envelopes. The requests cover the default-language dictionary, displacement records, materials
 * and their images and files, material request approval, facilities schedules, schedule agendas
 * and schedule tasks. Each method builds a fresh business or process object per call, so calls
 * share no state apart from the class's caminhoImagemMaterial and caminhoArquivo values, which the
 * material methods forward. Most methods call the business layer inside a try, copy Data on
 * success and Sucesso plus Mensagem on failure, and turn an exception into Sucesso false with a
 * fixed message. SelectCategoriaMaterial and the two checks at the start of SalvarAgendaCronograma
 * run outside any try.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

using ZenraVel.Retornos;
using ZenraVel;

using MibeTec.Global;
using MibeTec.SolicitacaoMaterials;
using MibeTec.ServicosFacilities;
using MibeTec.Usuarios;
using MibeTec.Base;
using MibeTec.PontoEletronico;

using QualeMex.Global;
using QualeMex.SolicitacaoMaterials;
using QualeMex.ServicosFacilities;
using QualeMex.PontoEletronico;
using MibeTec.Relatorios;
namespace BririRex.Web.Global
{
    public partial class ServiceWebGlobal : IServiceWebGlobal
    {
        /// <summary>
        /// Metodo que seleciona o dicionario do idioma padrao
        /// </summary>
        /// <returns></returns>
        public Retorno<List<DicionarioDTO>> SelectDicionarioIdiomaPadrao()
        {
            // The envelope is created before the try so the catch block can fill it. On success
            // only Data is copied, so Sucesso and Mensagem keep whatever values a new Retorno
            // starts with.
            Retorno<List<DicionarioDTO>> retorno = new Retorno<List<DicionarioDTO>>();
            // The try covers the business call and the copying. An exception replaces the result
            // with Sucesso false and a fixed message, and the exception object is neither returned
            // nor kept.
            try
            {
                // Loads the default-language dictionary through a new DicionarioBusiness. A failed
                // result passes its Sucesso and Mensagem through unchanged and leaves Data unset.
                Retorno<List<DicionarioDTO>> retDicionario = new DicionarioBusiness().SelectDicionarioIdiomaPadrao();
                if (retDicionario.Sucesso)
                { retorno.Data = retDicionario.Data; }
                else
                { retorno.Sucesso = retDicionario.Sucesso; retorno.Mensagem = retDicionario.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao retornar Dicionario"; }
            return retorno;
        }
        /// <summary>
        /// Records a platform displacement through DeslocamentoBusiness. On success it copies Data,
        /// Sucesso and Mensagem, so the caller sees the business layer's own message. The failure
        /// branch copies the same two fields without Data, so the branches differ only in whether
        /// Data is carried over.
        /// </summary>
        public Retorno InsertDeslocamentoPlataforma(DeslocamentoDTO ponto)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retCronograma = new DeslocamentoBusiness().InsertDeslocamentoPlataforma(ponto);
                if (retCronograma.Sucesso)
                {
                    // Copying Sucesso and Mensagem here passes a successful business result
                    // through as it is. The select methods in this class copy only Data on
                    // success.
                    retorno.Data = retCronograma.Data;
                    retorno.Sucesso = retCronograma.Sucesso;
                    retorno.Mensagem = retCronograma.Mensagem;
                }
                else
                { retorno.Sucesso = retCronograma.Sucesso; retorno.Mensagem = retCronograma.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Erro ao inserir"; }
            return retorno;
        }
        /// <summary>
        /// Saves an intermediate location through the same DeslocamentoBusiness. Whether this is an
        /// insert or an update is decided inside InsertUpdateLocalIntermediario, because the DTO is
        /// passed on unchanged. Results are relayed exactly as in InsertDeslocamentoPlataforma,
        /// including its fixed exception message.
        /// </summary>
        public Retorno InsertUpdateLocalIntermediario(LocalIntermediarioDTO localIntermediario)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retCronograma = new DeslocamentoBusiness().InsertUpdateLocalIntermediario(localIntermediario);
                if (retCronograma.Sucesso)
                {
                    retorno.Data = retCronograma.Data;
                    retorno.Sucesso = retCronograma.Sucesso;
                    retorno.Mensagem = retCronograma.Mensagem;
                }
                else
                { retorno.Sucesso = retCronograma.Sucesso; retorno.Mensagem = retCronograma.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Erro ao inserir"; }
            return retorno;
        }
        /// <summary>
        /// Loads one LocalIntermediarioDTO for editing from RelatorioBusiness. The three ids are
        /// forwarded in the order they are received, so swapping two int arguments here would
        /// compile and silently query the wrong record. On success only Data is copied.
        /// </summary>
        public Retorno<LocalIntermediarioDTO> SelectRelatorioEspelhoEdicao(int IdDeslocamento, int IdTipoLocalIntermediario, int IdTipoApontamento)
        {
            Retorno<LocalIntermediarioDTO> retorno = new Retorno<LocalIntermediarioDTO>();
            try
            {
                Retorno<LocalIntermediarioDTO> ret = new RelatorioBusiness().SelectRelatorioEspelhoEdicao(IdDeslocamento, IdTipoLocalIntermediario, IdTipoApontamento);
                if (ret.Sucesso)
                { retorno.Data = ret.Data; }
                else
                { retorno.Sucesso = ret.Sucesso; retorno.Mensagem = ret.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar de relatório!"; }
            return retorno;
        }
        /// <summary>
        /// Metodo que seleciona todos os epi por empresa
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="IdEmpresa"></param>
        /// <param name="CampoBusca"></param>
        /// <param name="Status"></param>
        /// <returns></returns>
        public Retorno<List<CadastroMaterialDTO>> SelectMaterial(int IdUsuario, int IdEmpresa, string CampoBusca, bool Status)
        {
            Retorno<List<CadastroMaterialDTO>> retorno = new Retorno<List<CadastroMaterialDTO>>();
            try
            {
                // All four arguments, including IdUsuario, go straight to
                // MaterialBusiness.SelectMaterial. This method applies no filtering of its own to
                // CampoBusca or Status, so null or empty search text reaches the business layer
                // unchanged.
                Retorno<List<CadastroMaterialDTO>> retProcedimento = new MaterialBusiness().SelectMaterial(IdUsuario, IdEmpresa, CampoBusca, Status);
                if (retProcedimento.Sucesso)
                { retorno.Data = retProcedimento.Data; }
                else
                { retorno.Sucesso = retProcedimento.Sucesso; retorno.Mensagem = retProcedimento.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao retornar a lista de epi"; }
            return retorno;
        }

        /// <summary>
        /// Metodo que seleciona material por id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Retorno<CadastroMaterialDTO> SelectMaterialPorId(int Id , int IdUsuario)
        {
            Retorno<CadastroMaterialDTO> retorno = new Retorno<CadastroMaterialDTO>();
            try
            {
                // Id is forwarded with the class's caminhoImagemMaterial and caminhoArquivo
                // values. The image removal below also passes caminhoImagemMaterial and the file
                // removal passes caminhoArquivo, so changing either value affects both lookup and
                // removal.
                Retorno<CadastroMaterialDTO> retMaterial = new MaterialBusiness().SelectMaterialPorId(Id, caminhoImagemMaterial, caminhoArquivo);
                if (retMaterial.Sucesso)
                { retorno.Data = retMaterial.Data; }
                else
                { retorno.Sucesso = retMaterial.Sucesso; retorno.Mensagem = retMaterial.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao retornar o epi"; }
            return retorno;
        }
        /// <summary>
        /// Returns a MaterialDTO list for one company rather than a CadastroMaterialDTO list. It
        /// takes no search text or status parameters. A failure passes the business message
        /// through, and an exception reuses the single-item error text.
        /// </summary>
        public Retorno<List<MaterialDTO>> SelectMaterialPorIdEmpresa(int IdEmpresa)
        {
            Retorno<List<MaterialDTO>> retorno = new Retorno<List<MaterialDTO>>();
            try
            {
                Retorno<List<MaterialDTO>> retMaterial = new MaterialBusiness().SelectMaterialPorIdEmpresa(IdEmpresa);
                if (retMaterial.Sucesso)
                { retorno.Data = retMaterial.Data; }
                else
                { retorno.Sucesso = retMaterial.Sucesso; retorno.Mensagem = retMaterial.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao retornar o epi"; }
            return retorno;
        }
        /// <summary>
        /// Metodo que ativar e desativar o material 
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Retorno AtivarDesativarMaterial(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                // AtivarDesativar receives only the Id, so this method does not pick the new
                // state; the business layer flips it. Success copies Data and the business message
                // but not Sucesso.
                Retorno retAtivar = new MaterialBusiness().AtivarDesativar(Id);
                if (retAtivar.Sucesso)
                { retorno.Data = retAtivar.Data; retorno.Mensagem = retAtivar.Mensagem; }
                else
                { retorno.Sucesso = retAtivar.Sucesso; retorno.Mensagem = retAtivar.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao alterar o status do epi!"; }
            return retorno;
        }
        /// <summary>
        /// Metodo para remover imagem para limpar o repositório
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Retorno AtivarDesativarMaterialImagem(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Passes caminhoImagemMaterial along with the material Id, so the business call is
                // given the location it works on. SelectMaterialPorId forwards the same value.
                Retorno retAtivar = new MaterialBusiness().AtivarDesativarMaterialImagem(Id, caminhoImagemMaterial);
                if (retAtivar.Sucesso)
                { retorno.Data = retAtivar.Data; retorno.Mensagem = retAtivar.Mensagem; }
                else
                { retorno.Sucesso = retAtivar.Sucesso; retorno.Mensagem = retAtivar.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao remover a imagem!"; }
            return retorno;
        }

        /// <summary>
        /// Removes a material file by media id and passes caminhoArquivo, the same value
        /// SelectMaterialPorId forwards. Results are relayed like the image removal above, with a
        /// separate fixed error text.
        /// </summary>
        public Retorno AtivarDesativarMaterialArquivo(int IdMidia)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retAtivar = new MaterialBusiness().AtivarDesativarMaterialArquivo(IdMidia, caminhoArquivo);
                if (retAtivar.Sucesso)
                { retorno.Data = retAtivar.Data; retorno.Mensagem = retAtivar.Mensagem; }
                else
                { retorno.Sucesso = retAtivar.Sucesso; retorno.Mensagem = retAtivar.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao remover o arquivo!"; }
            return retorno;
        }
        /// <summary>
        /// Metodo que salva o material
        /// </summary>
        /// <param name="Material"></param>
        /// <returns></returns>
        public Retorno InsertUpdateMaterial(CadastroMaterialDTO Material)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Saving runs through ProcessoCadastroMaterial, built around the DTO and run with
                // Processar, instead of through MaterialBusiness. Both outcome messages are fixed
                // here, so any message from Processar is dropped and callers see only the success
                // text or the generic error. Data is still carried over on success.
                Retorno retMaterial = new ProcessoCadastroMaterial(Material).Processar();
                if (retMaterial.Sucesso)
                {
                    retorno.Data = retMaterial.Data;
                    retorno.Sucesso = retMaterial.Sucesso;
                    retorno.Mensagem = "EPI salvo com sucesso";
                }
                else
                { retorno.Sucesso = retMaterial.Sucesso; retorno.Mensagem = "Ocorreu um erro ao salvar o epi"; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao salvar o epi"; }
            return retorno;
        }


        /// <summary>
        /// Metodo que seleciona todas as categorias de material por empresa
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public Retorno<List<CategoriaMaterialDTO>> SelectCategoriaMaterial(int IdEmpresa)
        {
            Retorno<List<CategoriaMaterialDTO>> retorno = new Retorno<List<CategoriaMaterialDTO>>();
            // This method has no try/catch. An exception from CategoriaMaterialBusiness reaches
            // the caller instead of becoming a failed Retorno as it does in the other methods.
            Retorno<List<CategoriaMaterialDTO>> retCategoria = new CategoriaMaterialBusiness().SelectCategoriaMaterial(IdEmpresa);
            if (retCategoria.Sucesso)
            { retorno.Data = retCategoria.Data; }
            else
            { retorno.Sucesso = retCategoria.Sucesso; retorno.Mensagem = retCategoria.Mensagem; }
            return retorno;
        }

        /// <summary>
        /// Approves or rejects a material request in one call: the aprovar flag selects the
        /// outcome, and motivo is forwarded as given. This method does not check motivo for null or
        /// empty text. On both outcomes the business layer's Sucesso and Mensagem are relayed.
        /// </summary>
        public Retorno AprovarReprovarSolicitacaoMaterial(int idSolicitacaoMaterial, bool aprovar, string motivo)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retAprovar = new SolicitacaoMaterialBusiness().AprovarReprovarSolicitacaoMaterial(idSolicitacaoMaterial, aprovar, motivo);
                if (retAprovar.Sucesso)
                {
                    retorno.Data = retAprovar.Data;
                    retorno.Sucesso = retAprovar.Sucesso;
                    retorno.Mensagem = retAprovar.Mensagem;
                }
                else
                { retorno.Sucesso = retAprovar.Sucesso; retorno.Mensagem = retAprovar.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Erro ao inserir"; }
            return retorno;
        }
        /// <summary>
        /// Metodo que seleciona todas as FacilitiesCronograma por empresa
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="IdEmpresa"></param>
        /// <param name="CampoBusca"></param>
        /// <param name="Status"></param>
        /// <returns></returns>
        public Retorno<List<FacilitiesCronogramaDTO>> SelectFacilitiesCronograma(int IdUsuario, int IdEmpresa, string CampoBusca, bool Status)
        {
            Retorno<List<FacilitiesCronogramaDTO>> retorno = new Retorno<List<FacilitiesCronogramaDTO>>();
            try
            {
                // The business method called is SelectFacilitiesCronogramaCadastro. The four
                // filter arguments pass through unchanged, and on success only the list is copied.
                Retorno<List<FacilitiesCronogramaDTO>> retFacilitiesCronograma = new FacilitiesCronogramaBusiness().SelectFacilitiesCronogramaCadastro(IdUsuario, IdEmpresa, CampoBusca, Status);
                if (retFacilitiesCronograma.Sucesso)
                { retorno.Data = retFacilitiesCronograma.Data; }
                else
                { retorno.Sucesso = retFacilitiesCronograma.Sucesso; retorno.Mensagem = retFacilitiesCronograma.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao retornar a lista de cronograma"; }
            return retorno;
        }

        /// <summary>
        /// Sends the same four filters as SelectFacilitiesCronograma but returns a DataSet from
        /// SelectFacilitiesCronogramaCadastroExtrair. The caller reads whatever tables and columns
        /// the business layer puts in it, because nothing is reshaped here.
        /// </summary>
        public Retorno<DataSet> SelectFacilitiesCronogramaCadastroExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, bool Status)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> retFacilitiesCronograma = new FacilitiesCronogramaBusiness().SelectFacilitiesCronogramaCadastroExtrair(IdUsuario, IdEmpresa, CampoBusca, Status);
                if (retFacilitiesCronograma.Sucesso)
                { retorno.Data = retFacilitiesCronograma.Data; }
                else
                { retorno.Sucesso = retFacilitiesCronograma.Sucesso; retorno.Mensagem = retFacilitiesCronograma.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao retornar a lista de cronograma"; }
            return retorno;
        }

        /// <summary>
        /// Metodo que seleciona uma FacilitiesCronograma por id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Retorno<FacilitiesCronogramaDTO> SelectFacilitiesCronogramaPorId(int Id)
        {
            Retorno<FacilitiesCronogramaDTO> retorno = new Retorno<FacilitiesCronogramaDTO>();
            try
            {
                // Gets one schedule by id. A failure passes the business message through, and an
                // exception becomes a fixed message.
                Retorno<FacilitiesCronogramaDTO> retFacilitiesCronograma = new FacilitiesCronogramaBusiness().SelectFacilitiesCronogramaPorId(Id);
                if (retFacilitiesCronograma.Sucesso)
                { retorno.Data = retFacilitiesCronograma.Data; }
                else
                { retorno.Sucesso = retFacilitiesCronograma.Sucesso; retorno.Mensagem = retFacilitiesCronograma.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao retornar o cronograma"; }
            return retorno;
        }

        /// <summary>
        /// Metodo que ativar e desativar a FacilitiesCronograma 
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Retorno AtivarDesativarFacilitiesCronograma(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Toggles a schedule's status. As with materials, only the id is sent and the new
                // state is decided in FacilitiesCronogramaBusiness.AtivarDesativar.
                Retorno retAtivar = new FacilitiesCronogramaBusiness().AtivarDesativar(Id);
                if (retAtivar.Sucesso)
                { retorno.Data = retAtivar.Data; retorno.Mensagem = retAtivar.Mensagem; }
                else
                { retorno.Sucesso = retAtivar.Sucesso; retorno.Mensagem = retAtivar.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao alterar o status do cronograma!"; }
            return retorno;
        }

        /// <summary>
        /// Metodo que atualiza a justificativa da FacilitiesCronograma 
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="Justificativa"></param>
        /// <returns></returns>
        public Retorno AtualizaJustificativa(int Id, string Justificativa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The justification text is forwarded without checks, so null or empty values
                // reach FacilitiesCronogramaBusiness unchanged. Success relays the business
                // message.
                Retorno retAtivar = new FacilitiesCronogramaBusiness().AtualizaJustificativa(Id, Justificativa);
                if (retAtivar.Sucesso)
                { retorno.Data = retAtivar.Data; retorno.Mensagem = retAtivar.Mensagem; }
                else
                { retorno.Sucesso = retAtivar.Sucesso; retorno.Mensagem = retAtivar.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao alterar a justificativa!"; }
            return retorno;
        }

        /// <summary>
        /// Metodo que salva a FacilitiesCronograma
        /// </summary>
        /// <param name="FacilitiesCronograma"></param>
        /// <returns></returns>
        public Retorno InsertUpdateFacilitiesCronograma(FacilitiesCronogramaDTO FacilitiesCronograma)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Like InsertUpdateMaterial, this save goes through a process object,
                // ProcessoCadastroFacilitiesCronograma. The returned message is replaced by fixed
                // success or error text, while Data from Processar is kept on success.
                Retorno retFacilitiesCronograma = new ProcessoCadastroFacilitiesCronograma(FacilitiesCronograma).Processar();
                if (retFacilitiesCronograma.Sucesso)
                {
                    retorno.Data = retFacilitiesCronograma.Data;
                    retorno.Sucesso = retFacilitiesCronograma.Sucesso;
                    retorno.Mensagem = "Cronograma salvo com sucesso";
                }
                else
                { retorno.Sucesso = retFacilitiesCronograma.Sucesso; retorno.Mensagem = "Ocorreu um erro ao salvar o cronograma"; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao salvar o cronograma"; }
            return retorno;
        }


        /// <summary>
        /// Metodo que seleciona a agenda do cronograma na data de referencia 
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="DataReferencia"></param>
        /// <returns></returns>
        public Retorno<List<AgendaCronogramaDTO>> SelectAgendaCronograma(int IdUsuario, DateTime DataReferencia)
        {
            Retorno<List<AgendaCronogramaDTO>> retorno = new Retorno<List<AgendaCronogramaDTO>>();
            try
            {
                // Returns agenda entries for one user on DataReferencia. The DateTime is forwarded
                // unchanged, including any time part, so the business layer decides how the day is
                // matched.
                Retorno<List<AgendaCronogramaDTO>> retCronograma = new AgendaBusiness().SelectAgendaCronograma(IdUsuario, DataReferencia);

                if (retCronograma.Sucesso)
                { retorno.Data = retCronograma.Data; }
                else
                { retorno.Sucesso = retCronograma.Sucesso; retorno.Mensagem = retCronograma.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Erro ao retornar agenda"; }


            return retorno;
        }

        /// <summary>
        /// Metodo para retorna a a agenda por data de referência
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <param name="DataReferencia"></param>
        /// <returns></returns>
        public Retorno<DataSet> SelectAgendaRoteiroCronograma(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Returns the route agenda as a DataSet scoped by company, user and date. A
                // failure passes the business message through unchanged.
                Retorno<DataSet> retAgenda = new AgendaBusiness().SelectAgendaRoteiroCronograma(IdEmpresa, IdUsuario, DataReferencia);
                if (retAgenda.Sucesso)
                { retorno.Data = retAgenda.Data; }
                else
                { retorno.Sucesso = retAgenda.Sucesso; retorno.Mensagem = retAgenda.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Erro ao retornar cliente"; }
            return retorno;
        }

        
        /// <summary>
        /// Metodo que seleciona todas as tarefas disponiveis 
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdUsuario"></param>
        /// <param name="CampoBusca"></param>
        /// <param name="idCronograma"></param>
        /// <returns></returns>
        public Retorno<DataSet> SelectTarefasAtivas(int IdEmpresa, int IdUsuario, String CampoBusca, int idCronograma)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Returns active tasks as a DataSet from FacilitiesCronogramaTarefasBusiness,
                // filtered by company, user, search text and idCronograma. All four values are
                // passed on without checks.
                Retorno<DataSet> retCronograma = new FacilitiesCronogramaTarefasBusiness().SelectTarefasAtivas(IdEmpresa, IdUsuario, CampoBusca, idCronograma);
                if (retCronograma.Sucesso)
                { retorno.Data = retCronograma.Data; }
                else
                { retorno.Sucesso = retCronograma.Sucesso; retorno.Mensagem = retCronograma.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Erro ao retornar as tarefas"; }
            return retorno;
        }

        /// <summary>
        /// Metodo para salvar o cronograma na data de referencia 
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="IdFacilitiesCronogramaTarefas"></param>
        /// <param name="DataReferencia"></param>
        /// <param name="IdTipoFuncionalidade"></param>
        /// <param name="Ordem"></param>
        /// <returns></returns>
        public Retorno SalvarAgendaCronograma(int IdUsuario, int IdFacilitiesCronogramaTarefas, DateTime DataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro, String HorarioInicio, String HorarioTermino, Boolean Desvio)
        {
            Retorno retorno = new Retorno();
            // One AgendaBusiness instance serves both checks that follow. Both checks run before
            // the try, so an exception from either reaches the caller instead of becoming a failed
            // Retorno.
            AgendaBusiness obj = new AgendaBusiness();
            // The duplicate check receives the user, task, date and both time strings. A true
            // result stops the method before the absence check and before anything is inserted.
            Boolean Duplicidade = obj.ValidaDuplicidadeAgendaCronograma(IdUsuario, IdFacilitiesCronogramaTarefas, DataReferencia, HorarioInicio, HorarioTermino);
            if (Duplicidade == true)
            {
                // A duplicate is reported with Sucesso true and an explanatory message, so a
                // caller that checks only Sucesso treats it as done even though nothing new is
                // written. For example, saving the same task twice with the same date and times
                // returns true both times, and the second result carries this message.
                retorno.Sucesso = true;
                retorno.Mensagem = "O Cliente selecionado já foi incluído para este dia!";
                return retorno;
            }

            // This check runs only after the duplicate check. A repeated entry on a date with an
            // absence therefore gets the duplicate message, not this one. A true result here
            // blocks the insert with Sucesso false.
            Boolean ValidaFerias = obj.ValidaAfastamentoCronograma(IdUsuario, DataReferencia);
            if (ValidaFerias == true)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "O usuário tem afastamento cadastrado para a data!";
                return retorno;
            }

            try
            {
                // The insert runs through ProcessoAgendaCronogramaBusiness with every argument
                // forwarded in order. A fixed false goes in the sixth position, between Ordem and
                // idTipoAgendaRoteiro.
                Retorno retCronograma = new ProcessoAgendaCronogramaBusiness(IdUsuario, IdFacilitiesCronogramaTarefas, DataReferencia, IdTipoFuncionalidade, Ordem, false, idTipoAgendaRoteiro, HorarioInicio, HorarioTermino, Desvio).Processar();
                if (retCronograma.Sucesso)
                {
                    // Success copies Sucesso and sets a fixed message. Data from the process is
                    // not carried over. On failure Sucesso is set to false directly and the
                    // process's message is relayed.
                    retorno.Sucesso = retCronograma.Sucesso;
                    retorno.Mensagem = "Agenda incluída com sucesso!";
                }
                else
                { retorno.Sucesso = false; retorno.Mensagem = retCronograma.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Erro ao inserir Agenda"; }
            return retorno;
        }

        /// <summary>
        /// Metodo para desativar agenda do dia 
        /// </summary>
        /// <param name="IdFacilitiesCronogramaTarefaAgenda"></param>
        /// <returns></returns>
        public Retorno DesativarTarefaAgenda(int IdFacilitiesCronogramaTarefaAgenda)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Deactivates one agenda entry by id. On success only Data is copied, so the
                // business message is not relayed, unlike the status toggles elsewhere in this
                // class.
                Retorno retAgenda = new AgendaBusiness().DesativarTarefaAgenda(IdFacilitiesCronogramaTarefaAgenda);
                if (retAgenda.Sucesso)
                { retorno.Data = retAgenda.Data; }
                else
                { retorno.Sucesso = retAgenda.Sucesso; retorno.Mensagem = retAgenda.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "erro ao desativar agenda!"; }
            return retorno;
        }

        /// <summary>
        /// Metodo para editar o horario da tarefa na agenda do cronograma 
        /// </summary>
        /// <param name="idFacilitiesCronogramaTarefas"></param>
        /// <param name="HorarioInicio"></param>
        /// <param name="HorarioTermino"></param>
        /// <returns></returns>
        public Retorno EditarTarefaAgendaCronograma(int idFacilitiesCronogramaTarefas, String HorarioInicio, String HorarioTermino)
        {
            Retorno retorno = new Retorno();
            try
            {
                // HorarioInicio and HorarioTermino are forwarded as strings without format checks,
                // so the business layer receives exactly what the caller sent. Both outcomes relay
                // the business message.
                Retorno retCronograma = new AgendaBusiness().EditarTarefaAgendaCronograma(idFacilitiesCronogramaTarefas, HorarioInicio, HorarioTermino);
                if (retCronograma.Sucesso)
                { retorno.Data = retCronograma.Data; retorno.Mensagem = retCronograma.Mensagem; }
                else
                { retorno.Sucesso = retCronograma.Sucesso; retorno.Mensagem = retCronograma.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao alterar a justificativa!"; }
            return retorno;
        }

        /// <summary>
        /// Metodo que edita a justificativa da tarefa na agenda 
        /// </summary>
        /// <param name="idFacilitiesCronogramaTarefasJustificativa"></param>
        /// <param name="justifiicativa"></param>
        /// <param name="idTipoJustificativa"></param>
        /// <returns></returns>
        public Retorno EditarAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa, String justifiicativa, int idTipoJustificativa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Forwards the justification text and type id for one justification record. Both
                // outcomes relay the business message and, on success, Data.
                Retorno retJustificativa = new AgendaBusiness().EditarAgendaFacilitiesCronogramaTarefasJustificativa(idFacilitiesCronogramaTarefasJustificativa, justifiicativa, idTipoJustificativa);
                if (retJustificativa.Sucesso)
                { retorno.Data = retJustificativa.Data; retorno.Mensagem = retJustificativa.Mensagem; }
                else
                { retorno.Sucesso = retJustificativa.Sucesso; retorno.Mensagem = retJustificativa.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao alterar a justificativa!"; }
            return retorno;
        }


        /// <summary>
        /// Metodo que exclui a justificativa da tarefa na agenda 
        /// </summary>
        /// <param name="idFacilitiesCronogramaTarefasJustificativa"></param>
        /// <returns></returns>
        public Retorno ExcluirAgendaFacilitiesCronogramaTarefasJustificativa(int idFacilitiesCronogramaTarefasJustificativa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Deletes one justification record by id and copies Data and the message the same
                // way as the edit above.
                Retorno retJustificativa = new AgendaBusiness().ExcluirAgendaFacilitiesCronogramaTarefasJustificativa(idFacilitiesCronogramaTarefasJustificativa);
                if (retJustificativa.Sucesso)
                { retorno.Data = retJustificativa.Data; retorno.Mensagem = retJustificativa.Mensagem; }
                else
                { retorno.Sucesso = retJustificativa.Sucesso; retorno.Mensagem = retJustificativa.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao alterar a justificativa!"; }
            return retorno;
        }

        /// <summary>
        /// Forwards the source user, the array of target user ids, the source date string and a
        /// single string listing the target dates to
        /// FacilitiesCronogramaBusiness.CopiarCronogramaAgenda. None of these values is parsed or
        /// checked here. A null or empty IdUsuarioCopia and any date format reach the business
        /// layer as given.
        /// </summary>
        public Retorno CopiarCronogramaAgenda(int IdUsuario, int[] IdUsuarioCopia, string DataCopiar, string ListaDataCopia)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retJustificativa = new FacilitiesCronogramaBusiness().CopiarCronogramaAgenda(IdUsuario, IdUsuarioCopia, DataCopiar, ListaDataCopia);
                if (retJustificativa.Sucesso)
                { retorno.Data = retJustificativa.Data; retorno.Mensagem = retJustificativa.Mensagem; }
                else
                { retorno.Sucesso = retJustificativa.Sucesso; retorno.Mensagem = retJustificativa.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao alterar a justificativa!"; }
            return retorno;
        }

        /// <summary>
        /// The day, week and month deletes share one shape: a user id and a date string go to the
        /// matching FacilitiesCronogramaBusiness method. That method determines which entries fall
        /// in the span, and this method does not parse DataDeletar.
        /// </summary>
        public Retorno DeletarCronogramaAgendaDia(int IdUsuario, string DataDeletar)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retJustificativa = new FacilitiesCronogramaBusiness().DeletarCronogramaAgendaDia(IdUsuario, DataDeletar);
                if (retJustificativa.Sucesso)
                { retorno.Data = retJustificativa.Data; retorno.Mensagem = retJustificativa.Mensagem; }
                else
                { retorno.Sucesso = retJustificativa.Sucesso; retorno.Mensagem = retJustificativa.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao alterar a justificativa!"; }
            return retorno;
        }

        /// <summary>
        /// This is the week variant. It has the same argument handling as the day delete but calls
        /// DeletarCronogramaAgendaSemana, so the week is worked out from DataDeletar there.
        /// </summary>
        public Retorno DeletarCronogramaAgendaSemana(int IdUsuario, string DataDeletar)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retJustificativa = new FacilitiesCronogramaBusiness().DeletarCronogramaAgendaSemana(IdUsuario, DataDeletar);
                if (retJustificativa.Sucesso)
                { retorno.Data = retJustificativa.Data; retorno.Mensagem = retJustificativa.Mensagem; }
                else
                { retorno.Sucesso = retJustificativa.Sucesso; retorno.Mensagem = retJustificativa.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao alterar a justificativa!"; }
            return retorno;
        }

        /// <summary>
        /// This is the month variant. The span taken from DataDeletar is decided by
        /// DeletarCronogramaAgendaMes, and results are relayed as in the day and week deletes.
        /// </summary>
        public Retorno DeletarCronogramaAgendaMes(int IdUsuario, string DataDeletar)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno retJustificativa = new FacilitiesCronogramaBusiness().DeletarCronogramaAgendaMes(IdUsuario, DataDeletar);
                if (retJustificativa.Sucesso)
                { retorno.Data = retJustificativa.Data; retorno.Mensagem = retJustificativa.Mensagem; }
                else
                { retorno.Sucesso = retJustificativa.Sucesso; retorno.Mensagem = retJustificativa.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao alterar a justificativa!"; }
            return retorno;
        }



        /// <summary>
        /// Metodo que seleciona uma FacilitiesCronogramaTarefas por id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Retorno<FacilitiesCronogramaTarefasDTO> SelectFacilitiesCronogramaTarefasPorId(int Id)
        {
            Retorno<FacilitiesCronogramaTarefasDTO> retorno = new Retorno<FacilitiesCronogramaTarefasDTO>();
            try
            {
                // Looks up a task by id through FacilitiesCronogramaTarefasBusiness, the same
                // class that lists active tasks. A failure relays the business message.
                Retorno<FacilitiesCronogramaTarefasDTO> retFacilitiesCronograma = new FacilitiesCronogramaTarefasBusiness().SelectFacilitiesCronogramaTarefasPorId(Id);
                if (retFacilitiesCronograma.Sucesso)
                { retorno.Data = retFacilitiesCronograma.Data; }
                else
                { retorno.Sucesso = retFacilitiesCronograma.Sucesso; retorno.Mensagem = retFacilitiesCronograma.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao retornar o cronograma"; }
            return retorno;
        }

        /// <summary>
        /// Metodo que ativar e desativar a FacilitiesCronogramaTarefas 
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Retorno AtivarDesativarFacilitiesCronogramaTarefas(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Toggles a task's status using only the id. Success copies Data and the business
                // message, and an exception becomes a fixed status-change error.
                Retorno retAtivar = new FacilitiesCronogramaTarefasBusiness().AtivarDesativar(Id);
                if (retAtivar.Sucesso)
                { retorno.Data = retAtivar.Data; retorno.Mensagem = retAtivar.Mensagem; }
                else
                { retorno.Sucesso = retAtivar.Sucesso; retorno.Mensagem = retAtivar.Mensagem; }
            }
            catch (Exception)
            { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao alterar o status da tarefa!"; }
            return retorno;
        }


    }
}

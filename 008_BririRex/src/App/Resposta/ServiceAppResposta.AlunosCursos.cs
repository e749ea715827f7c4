/*
 * Serves read requests from the app and always answers with a JSON stream. Each method builds an
 * empty Retorno envelope and creates a fresh business object for the request. On success it
 * converts the business Data with ToDtoApp; on a business failure it copies the Sucesso flag and
 * Mensagem instead. The envelope is then serialized through RetornoJsonApp.RetornoJson. An
 * exception inside the try, including one raised during conversion, becomes a failed envelope with
 * a fixed Portuguese message, and most methods also record it through ErroBusiness.IncluirErro.
 * Several methods pass a class-level path value such as caminhoImagemAluno or caminhoArquivoCurso
 * on to the business call.
 */
using QualeMex.Avaliacoes;
using QualeMex.EPIs;
using QualeMex.Global;
using QualeMex.ServicosFacilities;
using QualeMex.SolicitacaoMaterials;
using QualeMex.Sports;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel.Channels;

namespace BririRex.App.Resposta
{
    public partial class ServiceAppResposta : IServiceAppResposta
    {
        /// <summary>
        /// Returns the class list for a company and user. IdUsuario goes both to the business query
        /// and, on failure, to the error log, so the log entry is tied to the requesting user.
        /// </summary>
        public Stream SelectTurma(int IdEmpresa, int IdUsuario)
        {
            // Created before the try so the catch block can mark this same envelope as failed. On
            // success, Sucesso and Mensagem keep whatever the Retorno constructor set, and that is
            // what the app receives.
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // A new business instance is created per call, so no state is kept between
                // requests. The methods in this file share only the class-level path values.
                var oRetornoBusiness = new MibeTec.Sports.TurmaBusiness().SelectTurmaApp(IdEmpresa, IdUsuario);
                // Data is assigned only on success. On a business failure Data stays as
                // constructed, and the JSON carries the business layer's own flag and message next
                // to it.
                if (oRetornoBusiness.Sucesso)
                {
                    // ToDtoApp runs inside the try, so a conversion error is caught and reported
                    // with the same generic message as an exception thrown by the query.
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    // The business failure is passed on unchanged, so the app sees the business
                    // layer's reason rather than the generic catch text.
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                // The error is logged before the envelope is marked failed. If IncluirErro itself
                // throws, that exception leaves the method and no JSON is returned.
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar a lista de turmas!";
            }

            // Success, business failure and caught exception all end here, so every normal exit is
            // serialized by the same helper.
            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Same flow as SelectTurma, but also forwards the class-level caminhoImagemAluno value to
        /// SelectAlunoApp along with company and user.
        /// </summary>
        public Stream SelectAluno(int IdEmpresa, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.Sports.AlunoBusiness().SelectAlunoApp(IdEmpresa, IdUsuario, caminhoImagemAluno);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar a lista de turmas!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Keyed by the string GUIDCheckFuncionalidade and IdAgendaSports rather than by company.
        /// The string is forwarded without checks, so a null or malformed value is handled by
        /// ChamadaBusiness, or its exception lands in the catch below.
        /// </summary>
        public Stream SelectChamada(string GUIDCheckFuncionalidade, int IdUsuario, int IdAgendaSports)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.Sports.ChamadaBusiness().SelectChamadaApp(GUIDCheckFuncionalidade, IdUsuario, IdAgendaSports);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                // The user id logged here is the same IdUsuario that the chamada query received.
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar a chamada!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Lists checks for a company and user through the Global CheckFuncionalidadeBusiness
        /// rather than a Sports class. Control flow matches the other endpoints.
        /// </summary>
        public Stream SelectCheckFuncionalidade(int IdEmpresa, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.Global.CheckFuncionalidadeBusiness().SelectCheckFuncionalidadeApp(IdEmpresa, IdUsuario);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar a lista de checks!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// This method and SelectGraficoAvaliacaoAlunoApp both query AvaliacaoPerformanceBusiness
        /// for one IdAluno. Only this one passes caminhoImagemAluno, and both use the same failure
        /// text, so the message alone does not tell the app which call failed.
        /// </summary>
        public Stream SelectPerformanceAlunoApp(int IdUsuario, int IdAluno)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.Sports.AvaliacaoPerformanceBusiness().SelectPerformanceAlunoApp(IdUsuario, IdAluno, caminhoImagemAluno);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar a performance do aluno!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        public Stream SelectGraficoAvaliacaoAlunoApp(int IdUsuario, int IdAluno)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // No path argument is forwarded here, unlike the performance list call above.
                var oRetornoBusiness = new MibeTec.Sports.AvaliacaoPerformanceBusiness().SelectGraficoAvaliacaoAlunoApp(IdUsuario, IdAluno);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar a performance do aluno!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Looks up help for one performance indicator within a class category and passes
        /// caminhoImagemAjuda to the business call. IdUsuario is also the identity written to the
        /// error log.
        /// </summary>
        public Stream SelectIndicadorPerformanceAjudaApp(int IdUsuario, int IdCategoriaTurma, int IdIndicadorPerformance)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.Sports.AvaliacaoPerformanceBusiness().SelectIndicadorPerformanceAjudaApp(IdUsuario, IdCategoriaTurma, IdIndicadorPerformance, caminhoImagemAjuda);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar a ajuda!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// The parameter order is IdUsuario then IdEmpresa, the reverse of most endpoints here.
        /// Only IdEmpresa and the path reach the business call, so IdUsuario is used only to
        /// attribute a logged error.
        /// </summary>
        public Stream SelectMetodologiaApp(int IdUsuario, int IdEmpresa)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.Sports.MetodologiaBusiness().SelectMetodologiaApp(IdEmpresa, caminhoImagemMetodologia);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar a metodologia!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Same shape as SelectTurma, with the class-level caminhoImagemPlanoAula forwarded as the
        /// third argument.
        /// </summary>
        public Stream SelectPlanoAulaApp(int IdEmpresa, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.Sports.PlanoAulaBusiness().SelectPlanoAulaApp(IdEmpresa, IdUsuario, caminhoImagemPlanoAula);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar a lista de aulas!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Lists courses for a company and user through the Global CursoBusiness. The two methods
        /// that follow take IdCurso and IdEtapaModuloCurso keys instead of a company id.
        /// </summary>
        public Stream SelectCurso(int IdEmpresa, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.Global.CursoBusiness().SelectCursoApp(IdEmpresa, IdUsuario);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar a lista de cursos!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Forwards IdCurso, IdUsuario and the class-level caminhoArquivoCurso value to
        /// SelectEtapaModuloCursoApp.
        /// </summary>
        public Stream SelectEtapaModuloCurso(int IdCurso, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.Global.EtapaModuloCursoBusiness().SelectEtapaModuloCursoApp(IdCurso, IdUsuario, caminhoArquivoCurso);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar a lista de etapas!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Uses the same EtapaModuloCursoBusiness as the previous method, but with a step
        /// identifier and no path argument.
        /// </summary>
        public Stream SelectEtapaModuloCursoGabarito(int IdEtapaModuloCurso, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.Global.EtapaModuloCursoBusiness().SelectEtapaModuloCursoGabaritoApp(IdEtapaModuloCurso, IdUsuario);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar o gabarito!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Solicitação Material
        /// </summary>
        public Stream SelectMaterial(int idEmpresa)
        {
            // Lists materials for one company and passes caminhoImagemMaterial, the same
            // class-level value that the request-item and EPI stock calls use.
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<MaterialDTO>> oRetornoBusiness = new MibeTec.SolicitacaoMaterials.MaterialBusiness().SelectMaterialEmpresa(idEmpresa, caminhoImagemMaterial);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                // No user id is available here, so the log entry gets null as its user and the
                // company id is appended to the message. For example, a failure for company 12 is
                // stored as the exception text followed by " - IdEmpresa: 12".
                new MibeTec.Erros.ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + idEmpresa);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar os Material!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Lists material requests for a company and user. No path argument is passed, unlike the
        /// item lookup below.
        /// </summary>
        public Stream SelectSolicitacaoMaterial(int IdEmpresa, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.SolicitacaoMaterials.SolicitacaoMaterialBusiness().SelectSolicitacaoMaterialApp(IdEmpresa, IdUsuario);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar as solicitações!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        public Stream SelectSolicitacaoMaterialItem(int IdSolicitacaoMaterial, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Item details for one request, with caminhoImagemMaterial forwarded just as
                // SelectMaterial does.
                var oRetornoBusiness = new MibeTec.SolicitacaoMaterials.SolicitacaoMaterialBusiness().SelectSolicitacaoMaterialItemApp(IdSolicitacaoMaterial, IdUsuario, caminhoImagemMaterial);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar as o detalhe das solicitações!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Reads status entries for one request. The result goes through the same ToDtoApp
        /// conversion as the other endpoints.
        /// </summary>
        public Stream SelectStatusSolicitacaoMaterial(int IdSolicitacaoMaterial, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.SolicitacaoMaterials.StatusSolicitacaoMaterialBusiness().SelectStatusSolicitacaoMaterial(IdSolicitacaoMaterial, IdUsuario);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar Status Material!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Works like SelectMaterial but without a path argument, calling MaterialBandeiraBusiness
        /// for the company.
        /// </summary>
        public Stream SelectMaterialBandeira(int idEmpresa)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.SolicitacaoMaterials.MaterialBandeiraBusiness().SelectMaterialBandeiraEmpresa(idEmpresa);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                // Same logging pattern as SelectMaterial: null user, company id appended. It also
                // reuses SelectMaterial's failure text, so the two material calls cannot be told
                // apart from the message.
                new MibeTec.Erros.ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + idEmpresa);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar os Material!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Takes only idUsuario.
        /// </summary>
        public Stream SelectSolicitacaoMaterialRealizadoMes(int idUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<SolicitacaoMaterialRealizadoMesDTO>> oRetornoBusiness = new MibeTec.SolicitacaoMaterials.SolicitacaoMaterialBusiness().SelectSolicitacaoMaterialRealizadoMes(idUsuario);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                // This catch logs a null user and does not append idUsuario, so the log entry by
                // itself does not identify the caller.
                new MibeTec.Erros.ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar Solicitação de Material por Mês!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Id arrives as a string and is passed unchanged to SelectAvaliacaoPDVIdealHistorico, so
        /// any parsing or validation of it happens in that business method.
        /// </summary>
        public Stream SelectAvaliacaoPDVIdeal(string Id)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.Avaliacoes.AvaliacaoRetornoBusiness().SelectAvaliacaoPDVIdealHistorico(Id);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                // Nothing is recorded through ErroBusiness here. The exception object is
                // discarded, and the only trace left is the generic message in the response.
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar os chamados!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Stock query from EstoqueEPIBusiness with caminhoImagemMaterial as its path argument, the
        /// same value the material endpoints use.
        /// </summary>
        public Stream SelectEstoqueEPI(int IdEmpresa, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.EPIs.EstoqueEPIBusiness().SelectEstoqueEPI(IdEmpresa, IdUsuario, caminhoImagemMaterial);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Time clock query for a company and user. No path argument is passed.
        /// </summary>
        public Stream SelectRelogioPonto(int IdEmpresa, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.RelogioPontos.RelogioPontoBusiness().SelectRelogioPonto(IdEmpresa, IdUsuario);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new MibeTec.Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar relógio ponto!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// The three facilities methods share FacilitiesCronogramaBusiness and
        /// caminhoArquivoCronograma, and none of them logs exceptions. This method and the Agenda
        /// variant also narrow the query by IdCliente.
        /// </summary>
        public Stream SelectFacilitiesCronograma(int IdEmpresa, int IdCliente, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.ServicosFacilities.FacilitiesCronogramaBusiness().SelectFacilitiesCronograma(IdEmpresa, IdCliente, IdUsuario, caminhoArquivoCronograma);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                // The caught exception is discarded without logging, so only the generic text
                // reaches the app.
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Same inputs as SelectFacilitiesCronograma, but calls SelectFacilitiesCronogramaAgenda on
        /// the same business class.
        /// </summary>
        public Stream SelectFacilitiesCronogramaAgenda(int IdEmpresa, int IdCliente, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.ServicosFacilities.FacilitiesCronogramaBusiness().SelectFacilitiesCronogramaAgenda(IdEmpresa, IdCliente, IdUsuario, caminhoArquivoCronograma);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }

        /// <summary>
        /// Has no IdCliente parameter, so the business call gets only company, user and the path.
        /// Its failure text matches the other two facilities calls.
        /// </summary>
        public Stream SelectFacilitiesCronogramaAgendaOffLine(int IdEmpresa, int IdUsuario)
        {
            var oRetorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var oRetornoBusiness = new MibeTec.ServicosFacilities.FacilitiesCronogramaBusiness().SelectFacilitiesCronogramaAgendaOffLine(IdEmpresa, IdUsuario, caminhoArquivoCronograma);
                if (oRetornoBusiness.Sucesso)
                {
                    oRetorno.Data = oRetornoBusiness.Data.ToDtoApp();
                }
                else
                {
                    oRetorno.Sucesso = oRetornoBusiness.Sucesso;
                    oRetorno.Mensagem = oRetornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                // Like the other facilities handlers, nothing is logged before the envelope is
                // marked failed.
                oRetorno.Sucesso = false;
                oRetorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(oRetorno);
        }
    }
}

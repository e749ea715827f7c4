/*
 * Wraps the performance-evaluation repository for the app's PERFORMANCE screens and for recording
 * new evaluations. The read methods pass the student or indicator ids straight to the repository
 * and return its result inside a Retorno envelope. Failures are caught and answered with a
 * translated error term, so exceptions never reach the caller. Inserting an evaluation runs inside
 * a Context supplied by the caller and is keyed by the DTO's GUID, so sending the same GUID again
 * returns the existing row instead of adding another. InsertEntidade performs the DTO-to-entity
 * conversion that the insert relies on.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Global;
using QualeMex.Sports;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Sports;
using WellaNix.Usuarios;
using ZenraVel;
using ZenraVel.Retornos;
using ZenraVel.Util;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;

namespace MibeTec.Sports
{
    /// <summary>
    /// Every method returns a Retorno and never rethrows, so a caller must check Sucesso and
    /// Mensagem rather than catch exceptions.
    /// </summary>
    public class AvaliacaoPerformanceBusiness : BaseBusiness<AvaliacaoPerformanceDTO>
    {
        #region Atributos

        /// <summary>
        /// Created once in the constructor and shared by all calls on this instance; every database
        /// read and the insert go through it.
        /// </summary>
        private readonly AvaliacaoPerformanceRepositorio _avaliacaoPerformanceRepositorio;

        #endregion Atributos

        #region Construtor

        public AvaliacaoPerformanceBusiness()
        {
            _avaliacaoPerformanceRepositorio = new AvaliacaoPerformanceRepositorio();
        }

        #endregion

        #region Métodos APP

        /// <summary>
        /// Busca as informações da aba PERFORMANCE do aluno
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="IdAluno"></param>
        /// <param name="CaminhoImagem"></param>
        /// <returns></returns>
        public Retorno<PerformanceAlunoAppDTO> SelectPerformanceAlunoApp(int IdUsuario, int IdAluno, string CaminhoImagem)
        {
            var ret = new Retorno<PerformanceAlunoAppDTO>();

            try
            {
                // The repository builds the main performance object first, and the next line
                // attaches the tab list to it, so the two calls must stay in this order.
                ret.Data = _avaliacaoPerformanceRepositorio.SelectPerformanceAlunoApp(IdAluno, CaminhoImagem);
                ret.Data.ListaTipoTabPerformance = _avaliacaoPerformanceRepositorio.SelectTabsPerformanceAluno(IdAluno);
            }
            catch (Exception ex)
            {
                var errBusiness = new ErroBusiness();
                errBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                // The error term is translated with user 0 and company 0, not with IdUsuario; the
                // failure itself is still logged under IdUsuario just above.
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtOcorreuErro.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Busca as informações do gráfico de avaliação do aluno
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="IdAluno"></param>
        /// <returns></returns>
        public Retorno<List<GraficoAvaliacaoAlunoDTO>> SelectGraficoAvaliacaoAlunoApp(int IdUsuario, int IdAluno)
        {
            var ret = new Retorno<List<GraficoAvaliacaoAlunoDTO>>();
            try
            {
                // The chart list is passed through exactly as the repository returns it, with no
                // mapping or filtering here.
                ret.Data = _avaliacaoPerformanceRepositorio.SelectGraficoAvaliacaoAlunoApp(IdAluno);
            }
            catch (Exception ex)
            {
                var errBusiness = new ErroBusiness();
                errBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtOcorreuErro.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Busca as informações da ajuda do indicador de performance do aluno
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="IdCategoriaTurma"></param>
        /// <param name="IdIndicadorPerformance"></param>
        /// <param name="CaminhoImagemAjuda"></param>
        /// <returns></returns>
        public Retorno<IndicadorPerformanceAjudaDTO> SelectIndicadorPerformanceAjudaApp(int IdUsuario, int IdCategoriaTurma, int IdIndicadorPerformance, string CaminhoImagemAjuda)
        {
            var ret = new Retorno<IndicadorPerformanceAjudaDTO>();

            try
            {
                ret.Data = _avaliacaoPerformanceRepositorio.SelectIndicadorPerformanceAjudaApp(IdCategoriaTurma, IdIndicadorPerformance, CaminhoImagemAjuda);
            }
            catch (Exception ex)
            {
                var errBusiness = new ErroBusiness();
                errBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                // Unlike the other read methods, the error term here is translated with the
                // caller's IdUsuario.
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, 0, Traducao.txtOcorreuErro.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Seleciona os titulos da tab de avaliacao do aluno
        /// </summary>
        /// <param name="IdAluno"></param>
        /// <returns></returns>
        public Retorno<List<ValorDTO>> SelectTabAvaliacaoAluno(int IdAluno)
        {
            var ret = new Retorno<List<ValorDTO>>();

            try
            {
                // This method takes no IdUsuario, so a failure is not logged through ErroBusiness;
                // only the translated error message is returned.
                ret.Data = _avaliacaoPerformanceRepositorio.SelectTabAvaliacaoAluno(IdAluno);
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtOcorreuErro.ToString());
            }

            return ret;
        }

        #endregion

        #region Métodos CRUD

        /// <summary>
        /// Inclui uma nova avaliação de performance
        /// </summary>
        /// <param name="AvaliacaoPerformance"></param>
        /// <returns></returns>
        public Retorno<int> InsertAvaliacaoPerformance(Context context, AvaliacaoPerformanceDTO AvaliacaoPerformance)
        {
            var ret = new Retorno<int>();
            try
            {
                // The GUID acts as an idempotency key: if a row with this GUID already exists, the
                // else branch returns its Id and nothing is written.
                var entidade = context.AvaliacaoPerformances.FirstOrDefault(w => w.GUID == AvaliacaoPerformance.GUID);
                if (entidade == null)
                {
                    // The CheckFuncionalidade is located by the GUID the client sent, and its
                    // numeric Id becomes the foreign key of the new evaluation.
                    var usuario = context.CheckFuncionalidades.FirstOrDefault(w => w.GUID == AvaliacaoPerformance.GUIDCheckFuncionalidade);
                    // The company is read from the user's record before the entity is built, so
                    // InsertEntidade copies it and the success message can be translated for that
                    // company.
                    AvaliacaoPerformance.IdEmpresa = context.Usuarios.Where(w => w.Id == AvaliacaoPerformance.IdUsuario).FirstOrDefault().IdEmpresa;
                    if (usuario.Id > 0)
                    {
                        AvaliacaoPerformance.IdCheckFuncionalidade = usuario.Id;
                        // Save receives the caller's context, so the insert takes part in whatever
                        // unit of work that context belongs to; the new Id is read back from the
                        // saved entity.
                        entidade = _avaliacaoPerformanceRepositorio.Save(context, InsertEntidade(AvaliacaoPerformance));
                        ret.Data = entidade.Id;
                        ret.Sucesso = true;
                        ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AvaliacaoPerformance.IdUsuario, AvaliacaoPerformance.IdEmpresa.Value, Traducao.txtRegistroCadastrado.ToString());
                    }
                    else
                    {
                        // A CheckFuncionalidade whose Id is not positive is treated as a failure
                        // and nothing is inserted.
                        ret.Sucesso = false;
                        ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AvaliacaoPerformance.IdUsuario, AvaliacaoPerformance.IdEmpresa.Value, Traducao.txtOcorreuErro.ToString());
                    }
                }
                else
                {
                    // A repeated GUID counts as success and returns the stored row's Id, which
                    // lets a client resend the same evaluation.
                    ret.Data = entidade.Id;
                    ret.Sucesso = true;
                    // GetValueOrDefault is used because the company lookup above runs only on the
                    // insert path, so IdEmpresa here holds whatever the caller sent, possibly
                    // nothing.
                    ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AvaliacaoPerformance.IdUsuario, AvaliacaoPerformance.IdEmpresa.GetValueOrDefault(), Traducao.txtRegistroCadastrado.ToString());
                }                
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                // The same fallback applies in the catch block, since the exception may occur
                // before IdEmpresa has been filled in.
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(AvaliacaoPerformance.IdUsuario, AvaliacaoPerformance.IdEmpresa.GetValueOrDefault(), Traducao.txtOcorreuErro.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Convert DTO para Entidade
        /// </summary>
        /// <param name="AvaliacaoPerformance"></param>
        /// <returns></returns>
        public AvaliacaoPerformance InsertEntidade(AvaliacaoPerformanceDTO AvaliacaoPerformance)
        {
            // Copies the hierarchy ids, user and GUID from the DTO; the caller must set
            // IdCheckFuncionalidade and IdEmpresa beforehand, as InsertAvaliacaoPerformance does.
            var avaliacaoPerformance = new AvaliacaoPerformance()
            {
                IdCheckFuncionalidade = AvaliacaoPerformance.IdCheckFuncionalidade,
                IdEmpresa = AvaliacaoPerformance.IdEmpresa,
                IdDiretoria = AvaliacaoPerformance.IdDiretoria,
                IdRegional = AvaliacaoPerformance.IdRegional,
                IdFilial = AvaliacaoPerformance.IdFilial,
                IdUsuario = AvaliacaoPerformance.IdUsuario,
                IdTurma = AvaliacaoPerformance.IdTurma != 0 ? AvaliacaoPerformance.IdTurma : null,
                IdQuadra = AvaliacaoPerformance.IdQuadra != 0 ? AvaliacaoPerformance.IdQuadra : (int?)null,
                DataEnvio = Convert.ToDateTime(AvaliacaoPerformance.DataEnvio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataRealizacao = Convert.ToDateTime(AvaliacaoPerformance.DataRealizacao, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                GUID = AvaliacaoPerformance.GUID,
            };

            // New evaluations always start as active, and DataInclusao is stamped with the
            // server's current local time.
            avaliacaoPerformance.Ativo = true;
            avaliacaoPerformance.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return avaliacaoPerformance;
        }

        #endregion
    }
}

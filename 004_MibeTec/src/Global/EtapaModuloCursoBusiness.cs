/*
 * Serves course stages through two pairs of methods: one for the regular app, keyed by user, and
 * one for the sports app, keyed by student. Each pair returns either the stage list of a course or
 * the Gabarito DTO of a single stage. Every method delegates to EtapaModuloCursoRepositorio, which
 * returns DTOs directly. Exceptions become a logged error plus Sucesso = false and a fixed
 * message.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;

namespace MibeTec.Global
{
    public class EtapaModuloCursoBusiness : BaseBusiness<EtapaModuloCursoAppDTO>
    {
        #region Propriedades
        private readonly EtapaModuloCursoRepositorio _etapaModuloCursoRepositorio;
        #endregion
        #region Construtores
        public EtapaModuloCursoBusiness()
        {
            _etapaModuloCursoRepositorio = new EtapaModuloCursoRepositorio();
        }
        #endregion
        #region Métodos Comuns
        /// <summary>
        /// caminhoArquivoCurso is forwarded to the repository untouched; this method does not check
        /// it for null or empty values. IdUsuario serves both as a query argument and as the user
        /// on a logged error.
        /// </summary>
        public Retorno<List<EtapaModuloCursoAppDTO>> SelectEtapaModuloCursoApp(int IdCurso, int IdUsuario, string caminhoArquivoCurso)
        {
            var retorno = new Retorno<List<EtapaModuloCursoAppDTO>>();
            try
            {
                retorno.Data = _etapaModuloCursoRepositorio.SelectEtapaModuloCursoApp(IdCurso, IdUsuario, caminhoArquivoCurso);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de etapas!";
            }
            return retorno;
        }

        /// <summary>
        /// Same flow as SelectEtapaModuloCursoApp, but keyed by IdAluno. Errors are logged with a
        /// null user, since no user id is available here.
        /// </summary>
        public Retorno<List<EtapaModuloCursoAppDTO>> SelectEtapaModuloCursoSportsApp(int IdCurso, int IdAluno, string caminhoArquivoCurso)
        {
            var retorno = new Retorno<List<EtapaModuloCursoAppDTO>>();
            try
            {
                retorno.Data = _etapaModuloCursoRepositorio.SelectEtapaModuloCursoSportsApp(IdCurso, IdAluno, caminhoArquivoCurso);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de etapas!";
            }
            return retorno;
        }

        /// <summary>
        /// Takes a stage id rather than a course id and returns a single
        /// EtapaModuloCursoGabaritoAppDTO instead of a list.
        /// </summary>
        public Retorno<EtapaModuloCursoGabaritoAppDTO> SelectEtapaModuloCursoGabaritoApp(int IdEtapaModuloCurso, int IdUsuario)
        {
            var retorno = new Retorno<EtapaModuloCursoGabaritoAppDTO>();
            try
            {
                retorno.Data = _etapaModuloCursoRepositorio.SelectEtapaModuloCursoGabaritoApp(IdEtapaModuloCurso, IdUsuario);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o gabarito!";
            }
            return retorno;
        }

        /// <summary>
        /// Returns EtapaModuloCursoGabaritoSportsAppDTO, a different type from the regular app's
        /// Gabarito DTO, and logs failures without a user.
        /// </summary>
        public Retorno<EtapaModuloCursoGabaritoSportsAppDTO> SelectEtapaModuloCursoGabaritoSportsApp(int IdEtapaModuloCurso, int IdAluno)
        {
            var retorno = new Retorno<EtapaModuloCursoGabaritoSportsAppDTO>();
            try
            {
                retorno.Data = _etapaModuloCursoRepositorio.SelectEtapaModuloCursoGabaritoSportsApp(IdEtapaModuloCurso, IdAluno);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o gabarito!";
            }
            return retorno;
        }
        #endregion
    }
}

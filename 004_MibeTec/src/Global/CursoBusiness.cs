/*
 * Returns course lists for two app variants, one keyed by user and one by student. Each method
 * returns a Retorno whose failure path logs the exception and sets a fixed message.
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
    public class CursoBusiness : BaseBusiness<CursoAppDTO>
    {
        #region Propriedades
        private readonly CursoRepositorio _cursoRepositorio;
        #endregion
        #region Construtores
        public CursoBusiness()
        {
            _cursoRepositorio = new CursoRepositorio();
        }
        #endregion
        #region Métodos Comuns
        /// <summary>
        /// Both ids go to the repository, which already returns DTOs, so no mapping runs here. The
        /// user id also tags any logged error.
        /// </summary>
        public Retorno<List<CursoAppDTO>> SelectCursoApp(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<List<CursoAppDTO>>();
            try
            {
                retorno.Data = _cursoRepositorio.SelectCursoApp(IdEmpresa, IdUsuario);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de cursos!";
            }
            return retorno;
        }

        /// <summary>
        /// The error is logged with a null user, because this path only has the student id and does
        /// not pass it to the error log.
        /// </summary>
        public Retorno<List<CursoAppDTO>> SelectCursoSportsApp(int IdEmpresa, int IdAluno)
        {
            var retorno = new Retorno<List<CursoAppDTO>>();
            try
            {
                retorno.Data = _cursoRepositorio.SelectCursoSportsApp(IdEmpresa, IdAluno);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de cursos!";
            }
            return retorno;
        }

        #endregion
    }
}

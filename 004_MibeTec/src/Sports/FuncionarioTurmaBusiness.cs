/*
 * Manages which staff users are linked to a class (turma), with listing, activation toggling and
 * linking. Reads go through the repository; one result is mapped to DTOs with AutoMapper, and the
 * other is returned already shaped. InsertFuncionarioTurma opens its own Context to check for an
 * active duplicate link before saving a new UsuarioTurma through the repository. Errors become a
 * translated message in the Retorno, and the read paths also log them under the calling user.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Base;
using QualeMex.Global;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel;
using ZenraVel.Retornos;
using ZenraVel.Util;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    /// <summary>
    /// Based on BaseDTO instead of a specific DTO, because the methods here work with several DTO
    /// types.
    /// </summary>
    public class FuncionarioTurmaBusiness : BaseBusiness<BaseDTO>
    {
        #region Atributos

        private readonly FuncionarioTurmaRepositorio _funcionarioTurmaRepositorio;

        #endregion

        #region Construtor

        public FuncionarioTurmaBusiness()
        {
            _funcionarioTurmaRepositorio = new FuncionarioTurmaRepositorio();
        }
        #endregion

        #region CRUD

        /// <summary>
        /// Select de professores de turmas
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdTurma"></param>
        /// <returns></returns>
        public Retorno<List<FuncionarioTurmaDTO>> SelectFuncionarioTurmaPorTurma(int IdUsuario, int IdEmpresa, int IdTurma)
        {
            var ret = new Retorno<List<FuncionarioTurmaDTO>>();

            try
            {
                var lstEntidade = _funcionarioTurmaRepositorio.SelectFuncionarioTurmaPorTurma(IdTurma);
                // The repository returns entities, which DynamicMap converts to
                // FuncionarioTurmaDTO by matching member names, without a preconfigured map.
                ret.Data = Mapper.DynamicMap<List<FuncionarioTurmaDTO>>(lstEntidade);
            }
            catch (Exception ex)
            {
                var errBusiness = new ErroBusiness();
                errBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErro.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Filters by class, company and client together, and the repository's list is returned as
        /// is, without mapping.
        /// </summary>
        public Retorno<List<FuncionarioTurmaGeralDTO>> SelectFuncionarioTurmaPorTurmaGeral(int IdUsuario, int IdTurma, int IdEmpresa, int IdCliente)
        {
            var ret = new Retorno<List<FuncionarioTurmaGeralDTO>>();

            try
            {
                ret.Data = _funcionarioTurmaRepositorio.SelectFuncionarioTurmaPorTurmaGeral(IdTurma, IdEmpresa, IdCliente);
            }
            catch (Exception ex)
            {
                var errBusiness = new ErroBusiness();
                errBusiness.IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErro.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Ativa ou desativa o funcionário na turma 
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="IdUsuario"></param>
        /// <param name="IdEmpresa"></param>
        /// <returns></returns>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno ret = new Retorno();
            try
            {
                // The repository decides whether the link is switched on or off; only failures
                // change the response.
                _funcionarioTurmaRepositorio.AtivarDesativar(Id);
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtRegistroCadastrado.ToString());
            }
            catch (Exception ex)
            {
                // The error is logged with a null user, even though IdUsuario is available for
                // translating the message.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErro.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Inclui o funcionario na turma
        /// </summary>
        /// <param name="FuncionarioTurma"></param>
        /// <returns></returns>
        public Retorno InsertFuncionarioTurma(FuncionarioTurmaDTO FuncionarioTurma)
        {
            var ret = new Retorno();
            try
            {
                // This context is used only for the duplicate check; the save below goes through
                // the repository, which does not receive it.
                using (var context = new SydeRo.Context())
                {
                    // Only an active link counts as a duplicate, so if the same user and class
                    // have only an inactive link, a second row is created next to it.
                    var duplicado = context.UsuarioTurmas.FirstOrDefault(f => f.IdTurma == FuncionarioTurma.IdTurma && f.IdUsuario == FuncionarioTurma.Idusuario && f.Ativo == true);
                    if (duplicado != null)
                    {
                        // A duplicate is reported as success with the duplicate-record term and no
                        // Data, so callers can tell it apart from a new insert only by the message
                        // or the missing Id.
                        ret.Sucesso = true;
                        ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtRegistroDuplicado.ToString());
                        return ret;
                    }
                    var entidadeFuncionarioTurma = _funcionarioTurmaRepositorio.Save(InsertEntidade(FuncionarioTurma));

                    // The new link's Id is returned to the caller in Data.
                    ret.Data = entidadeFuncionarioTurma.Id;
                    ret.Sucesso = true;
                    ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtRegistroCadastrado.ToString());
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtOcorreuErro.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Convert do DTO para entidade 
        /// </summary>
        /// <param name="FuncionarioTurma"></param>
        /// <returns></returns>
        private UsuarioTurma InsertEntidade(FuncionarioTurmaDTO FuncionarioTurma)
        {

            // Only the user and class are copied from the DTO; the DTO property is named
            // Idusuario, lowercase u, and the link always starts active with the current local
            // time.
            var entidade = new UsuarioTurma()
            {
                IdUsuario = FuncionarioTurma.Idusuario,
                IdTurma = FuncionarioTurma.IdTurma
            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

        #endregion
    }
}

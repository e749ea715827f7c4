/*
 * Loads dictionary entries from the repository and maps them to DTOs with AutoMapper. Entries are
 * read either for a user and company or through SelectDicionarioIdiomaPadrao, which takes no
 * arguments.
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
    public class DicionarioBusiness : BaseBusiness<DicionarioDTO>
    {
        #region Propriedades
        private readonly DicionarioRepositorio _dicionarioRepositorio;
        #endregion
        #region Construtores
        public DicionarioBusiness()
        {
            _dicionarioRepositorio = new DicionarioRepositorio();
        }
        #endregion
        #region Métodos Comuns
        /// <summary>
        /// The parameters come in user-then-company order, the reverse of the other business
        /// classes here; the repository call keeps the same order.
        /// </summary>
        public Retorno<List<DicionarioDTO>> SelectDicionario(int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<List<DicionarioDTO>>();
            try
            {
                var dicionario = _dicionarioRepositorio.SelectDicionario(IdUsuario, IdEmpresa);
                // DynamicMap builds the mapping from the runtime types at call time, filling
                // DicionarioDTO members by name from the repository rows.
                retorno.Data = Mapper.DynamicMap<List<DicionarioDTO>>(dicionario);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a Dicionario!";
            }
            return retorno;
        }

        /// <summary>
        /// Takes no user, so a failure here is not logged; it is only reported through Sucesso and
        /// Mensagem.
        /// </summary>
        public Retorno<List<DicionarioDTO>> SelectDicionarioIdiomaPadrao()
        {
            var retorno = new Retorno<List<DicionarioDTO>>();
            try
            {
                var dicionario = _dicionarioRepositorio.SelectDicionarioIdiomaPadrao();
                retorno.Data = Mapper.DynamicMap<List<DicionarioDTO>>(dicionario);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a Dicionario!";
            }
            return retorno;
        }
        #endregion
    }
}

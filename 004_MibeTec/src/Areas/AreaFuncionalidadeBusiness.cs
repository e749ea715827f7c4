/*
 * Business layer that loads menu areas, features and sub-features through a single repository and
 * wraps each result in a Retorno. Every method follows the same pattern: build an empty Retorno
 * and call the repository inside try. On any exception it logs the error through ErroBusiness with
 * the user id, sets Sucesso to false and puts a Portuguese message in Mensagem. Exceptions from
 * the repository do not reach callers, so callers must check Sucesso.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Areas;
using ZenraVel.Enums;
using ZenraVel.Retornos;
using BelreVik.Areas;
using System;
using System.Collections.Generic;

namespace MibeTec.Areas
{
    /// <summary>
    /// Menu areas and their features for a user. The methods without a Web variant serve the app,
    /// so they ask for the App area type.
    /// </summary>
    public class AreaFuncionalidadeBusiness : BaseBusiness<AreaFuncionalidadeDTO>
    {
        /// <summary>
        /// Created once per instance in the constructor and shared by all methods; the class keeps
        /// no other state.
        /// </summary>
        private readonly AreaFuncionalidadeRepositorio _areaFuncionalidadeRepositorio;

        public AreaFuncionalidadeBusiness()
        {
            this._areaFuncionalidadeRepositorio = new AreaFuncionalidadeRepositorio();
        }

        /// <summary>
        /// IdUsuario is only used to log a failure; the features are those of the area type.
        /// </summary>
        public Retorno<List<FuncionalidadeDTO>> SelectFuncionalidade(int IdUsuario, int IdTipoArea)
        {
            Retorno<List<FuncionalidadeDTO>> retorno = new Retorno<List<FuncionalidadeDTO>>();

            try
            {
                // Data is only assigned when the repository call returns. After an exception it
                // keeps whatever the new Retorno held.
                retorno.Data = _areaFuncionalidadeRepositorio.SelectFuncionalidade(IdTipoArea);
            }
            catch (Exception ex)
            {
                // The error is logged under the caller's user id before the failure flags are set.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao carregar as funcionalidades";
            }

            return retorno;
        }

        public Retorno<List<AreaFuncionalidadeDTO>> SelectAreaFuncionalidade(int idUsuario, int IdEmpresa)
        {
            Retorno<List<AreaFuncionalidadeDTO>> retorno = new Retorno<List<AreaFuncionalidadeDTO>>();

            try
            {
                // The area type is fixed to App here, while the Web variant passes Web, so the
                // same user and company can get different menus.
                retorno.Data = _areaFuncionalidadeRepositorio.SelectAreaFuncionalidade(idUsuario, IdEmpresa, (int)EnumTipoArea.App);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao carregar as áreas";
            }

            return retorno;
        }

        /// <summary>
        /// The areas of the web menu, each with its features nested under it.
        /// </summary>
        public Retorno<List<AreaFuncionalidadeDTO>> SelectAreaFuncionalidadeWeb(int idUsuario, int IdEmpresa)
        {
            Retorno<List<AreaFuncionalidadeDTO>> retorno = new Retorno<List<AreaFuncionalidadeDTO>>();

            try
            {
                retorno.Data = _areaFuncionalidadeRepositorio.SelectAreaFuncionalidadeWeb(idUsuario, IdEmpresa, (int)EnumTipoArea.Web);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao carregar as áreas";
            }

            return retorno;
        }

        public Retorno<List<SubFuncionalidadeDTO>> SelectSubFuncionalidade(int idUsuario)
        {
            Retorno<List<SubFuncionalidadeDTO>> retorno = new Retorno<List<SubFuncionalidadeDTO>>();

            try
            {
                // Sub-features are selected only by user and the App area type; no company id is
                // passed.
                retorno.Data = _areaFuncionalidadeRepositorio.SelectSubFuncionalidade(idUsuario, (int)EnumTipoArea.App);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao carregar as subfuncionalidades";
            }

            return retorno;
        }
    }
}

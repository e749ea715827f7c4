/*
 * Serves an app's check-in and check-out records with two operations: a read that returns a user's
 * checks for a company, and a save that either closes an existing check or creates a new one.
 * Dates arrive as strings and are parsed with the pt-br culture. The save looks the record up by
 * its GUID, so a submission whose GUID is already stored updates that row instead of adding
 * another. New rows are built by InsertEntidade and stored through the repository.
 */
using AutoMapper;
using SydeRo;
using MibeTec.Base;
using QualeMex.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using WellaNix.Global;
using System.Globalization;

namespace MibeTec.Global
{
    public class CheckFuncionalidadeBusiness : BaseBusiness<CheckFuncionalidadeDTO>
    {
        #region Propriedades
        private readonly CheckFuncionalidadeRepositorio _checkFuncionalidadeRepositorio;
        #endregion
        #region Construtores
        public CheckFuncionalidadeBusiness()
        {
            _checkFuncionalidadeRepositorio = new CheckFuncionalidadeRepositorio();
        }
        #endregion
        #region Métodos Comuns
        /// <summary>
        /// The repository returns DTOs directly, so no mapping step runs here; failures are logged
        /// with IdUsuario and reported through the result.
        /// </summary>
        public Retorno<List<CheckFuncionalidadeDTO>> SelectCheckFuncionalidadeApp(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<List<CheckFuncionalidadeDTO>>();
            try
            {
                retorno.Data = _checkFuncionalidadeRepositorio.SelectCheckFuncionalidadeApp(IdEmpresa, IdUsuario);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de checks!";
            }
            return retorno;
        }

        public Retorno InsertUpdateCheckFuncionalidade(CheckFuncionalidadeDTO CheckFuncionalidade)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    // The GUID, not the Id, locates the row that the update branch writes into.
                    var checkFuncionalidadeEntity = context.CheckFuncionalidades.FirstOrDefault(x => x.GUID == CheckFuncionalidade.GUID);
                    // The update runs when the DTO has a positive Id or a row with the same GUID
                    // exists. It touches only the check-out fields and DataAtualizacao, and leaves
                    // the stored check-in data unchanged.
                    if (CheckFuncionalidade.Id > 0 || checkFuncionalidadeEntity != null)
                    {
                        checkFuncionalidadeEntity.LatitudeOut = CheckFuncionalidade.LatitudeOut;
                        checkFuncionalidadeEntity.LongitudeOut = CheckFuncionalidade.LongitudeOut;
                        // A null or empty CheckOut clears the stored check-out time. Otherwise the
                        // string is parsed day-first, so "05/03" means day 5 of month 3. A
                        // malformed string throws FormatException, which ends in the catch below.
                        checkFuncionalidadeEntity.CheckOut = !string.IsNullOrEmpty(CheckFuncionalidade.CheckOut) ? Convert.ToDateTime(CheckFuncionalidade.CheckOut, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat) : (DateTime?)null;
                        checkFuncionalidadeEntity.BateriaOut = CheckFuncionalidade.BateriaOut;
                        checkFuncionalidadeEntity.RedeOut = CheckFuncionalidade.RedeOut;
                        checkFuncionalidadeEntity.IdTipoStatusLocalizacaoOut = CheckFuncionalidade.IdTipoStatusLocalizacaoOut;
                        // Convert.ToDateTime on a DateTime returns it unchanged, so this stores
                        // the server's local time; the culture argument has no effect.
                        checkFuncionalidadeEntity.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Check salvo com sucesso!";

                    }
                    else
                    {
                        // On insert, the entity is stored through the repository's Save rather
                        // than through the context opened above.
                        checkFuncionalidadeEntity = _checkFuncionalidadeRepositorio.Save(InsertEntidade(CheckFuncionalidade));

                        retorno.Sucesso = true;
                        retorno.Mensagem = "Check salvo com sucesso!";

                    }
                }
            }
            catch (Exception)
            {
                // Unlike the read method, this one does not log the failure; the caller only sees
                // the generic message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar o check!";
            }
            return retorno;
        }

        /// <summary>
        /// Copies every in and out field of the DTO into a new entity, marks it active and stamps
        /// DataInclusao with the current local time.
        /// </summary>
        public CheckFuncionalidade InsertEntidade(CheckFuncionalidadeDTO CheckFuncionalidade)
        {
            // CheckIn has no empty guard. A null string converts to DateTime.MinValue, and an
            // empty or malformed one throws. CheckOut, by contrast, may be blank and becomes null.
            var CheckFuncionalidadeEntity = new CheckFuncionalidade()
            {
                IdEmpresa = CheckFuncionalidade.IdEmpresa,
                IdUsuario = CheckFuncionalidade.IdUsuario,
                IdCliente = CheckFuncionalidade.IdCliente,
                LatitudeIn = CheckFuncionalidade.LatitudeIn,
                LongitudeIn = CheckFuncionalidade.LongitudeIn,
                LatitudeOut = CheckFuncionalidade.LatitudeOut,
                LongitudeOut = CheckFuncionalidade.LongitudeOut,
                CheckIn = Convert.ToDateTime(CheckFuncionalidade.CheckIn, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                CheckOut = !string.IsNullOrEmpty(CheckFuncionalidade.CheckOut) ? Convert.ToDateTime(CheckFuncionalidade.CheckOut, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat) : (DateTime?)null,
                BateriaIn = CheckFuncionalidade.BateriaIn,
                BateriaOut = CheckFuncionalidade.BateriaOut,
                RedeIn = CheckFuncionalidade.RedeIn,
                RedeOut = CheckFuncionalidade.RedeOut,
                IdTipoStatusLocalizacaoIn = CheckFuncionalidade.IdTipoStatusLocalizacaoIn,
                IdTipoStatusLocalizacaoOut = CheckFuncionalidade.IdTipoStatusLocalizacaoOut,
                VersaoApp = CheckFuncionalidade.VersaoApp,
                GUID = CheckFuncionalidade.GUID
            };

            CheckFuncionalidadeEntity.Ativo = true;
            CheckFuncionalidadeEntity.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return CheckFuncionalidadeEntity;
        }
        #endregion
    }
}

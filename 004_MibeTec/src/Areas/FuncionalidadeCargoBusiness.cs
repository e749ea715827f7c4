/*
 * Manages which funcionalidades a cargo has. It lists those already linked or not yet linked,
 * toggles a link's status, and adds new links without duplicating a pair. Each public method wraps
 * its repository call in a Retorno. The list and toggle methods also record exceptions through
 * ErroBusiness, then return a fixed user message. InsertFuncionalidadeCargo first looks for the
 * pair on the caller's Context, and only when it is absent builds the entity with InsertEntidade
 * and saves it through the repository.
 */
using AutoMapper;
using MibeTec.Base;
using SydeRo;
using QualeMex.Areas;
using WellaNix.Areas;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Areas;
using System;
using MibeTec.Erros;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace MibeTec.Areas
{
    public class FuncionalidadeCargoBusiness : BaseBusiness<FuncionalidadeCargoDTO>
    {
        private readonly FuncionalidadeCargoRepositorio _funcionalidadeCargoRepositorio;

        public FuncionalidadeCargoBusiness()
        {
            this._funcionalidadeCargoRepositorio = new FuncionalidadeCargoRepositorio();
        }

        /// <summary>
        /// Id and IdCargoLogado both go to the repository query. IdUsuario is used only to
        /// attribute a logged error.
        /// </summary>
        public Retorno<List<FuncionalidadeDTO>> SelectFuncionalidadeSemCargo(int Id, int IdUsuario, int IdCargoLogado)
        {
            Retorno<List<FuncionalidadeDTO>> retorno = new Retorno<List<FuncionalidadeDTO>>();

            try
            {
                retorno.Data = _funcionalidadeCargoRepositorio.SelectFuncionalidadeSemCargo(Id, IdCargoLogado);
            }
            catch (Exception ex)
            {
                // The stack trace and raw message are stored for diagnosis, while the caller sees
                // only the generic text.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de funcionalidades!";
            }

            return retorno;
        }

        public Retorno<List<FuncionalidadeCargoDTO>> SelectFuncionalidadePorCargo(int Id, int IdUsuario)
        {
            Retorno<List<FuncionalidadeCargoDTO>> retorno = new Retorno<List<FuncionalidadeCargoDTO>>();

            try
            {
                List<FuncionalidadeCargo> lista = _funcionalidadeCargoRepositorio.SelectFuncionalidadePorCargo(Id);
                // DynamicMap turns the FuncionalidadeCargo entities into DTOs by matching members.
                // A failure in either the query or the mapping ends in the catch below.
                retorno.Data = Mapper.DynamicMap<List<FuncionalidadeCargoDTO>>(lista);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de funcionalidades!";
            }

            return retorno;
        }


        /// <summary>
        /// Works on the record keyed by Id. Errors are logged with a null user because no user id
        /// is passed in.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                _funcionalidadeCargoRepositorio.AtivarDesativar(Id);
                // Sucesso is not assigned on this path, so it keeps whatever value Retorno starts
                // with.
                retorno.Mensagem = "O status da funcionalidade foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da funcionalidade!";
            }

            return retorno;
        }

        public Retorno InsertFuncionalidadeCargo(Context contexto, FuncionalidadeCargoDTO FuncionalidadeCargo)
        {
            Retorno retorno = new Retorno();

            try
            {
                // IdCargo plus IdFuncionalidade is the duplicate key. The query has no Ativo
                // filter, so inactive rows also block a new insert.
                var FuncionalidadeCheck = contexto.FuncionalidadeCargos.
                                               Where(x => x.IdCargo == FuncionalidadeCargo.IdCargo && x.IdFuncionalidade == FuncionalidadeCargo.IdFuncionalidade).FirstOrDefault();
                if (FuncionalidadeCheck != null)
                {
                    // A duplicate is reported as success with an explanatory message and no Data.
                    // Callers can tell it apart from a new link only by the message.
                    retorno.Sucesso = true;
                    retorno.Mensagem = "A funcionalidade selecionada já está vinculada ao cargo selecionado e não poderá ser cadastrado novamente!";
                    return retorno;
                }
                // Save does not receive the passed contexto, so the duplicate check and the insert
                // do not share that Context.
                var rs = _funcionalidadeCargoRepositorio.Save(InsertEntidade(FuncionalidadeCargo));
                retorno.Data = rs.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = "Funcionalidade incluída com sucesso!";
            }
            catch (Exception)
            {
                // This catch logs nothing and discards the exception, so only the generic message
                // reaches the caller.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir a funcionalidade!";
            }
            return retorno;
        }

        private FuncionalidadeCargo InsertEntidade(FuncionalidadeCargoDTO FuncionalidadeCargo)
        {
            WellaNix.Areas.FuncionalidadeCargo funcionalidade = new WellaNix.Areas.FuncionalidadeCargo()
            {
                IdCargo = FuncionalidadeCargo.IdCargo,
                IdFuncionalidade = FuncionalidadeCargo.IdFuncionalidade,
            };
            // Every link created here starts active and carries the current local time as its
            // inclusion date.
            funcionalidade.Ativo = true;
            funcionalidade.DataInclusao = Convert.ToDateTime(DateTime.Now,
                                                            System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return funcionalidade;
        }
    }
}

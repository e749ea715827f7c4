/*
 * Manages the subfuncionalidades granted to a cargo. It lists those still unlinked and those
 * already linked, toggles a link's status, and inserts new links without repeating a pair. Each
 * public method returns a Retorno. The list and toggle methods log exceptions through ErroBusiness
 * and return a fixed message. InsertSubFuncionalidadeCargo opens its own Context for the duplicate
 * check, then builds the entity with InsertEntidade and saves it through the repository. This
 * version does not need a Context from the caller, unlike the funcionalidade insert.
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
    public class SubFuncionalidadeCargoBusiness : BaseBusiness<SubFuncionalidadeCargoDTO>
    {
        private readonly SubFuncionalidadeCargoRepositorio _subFuncionalidadeCargoRepositorio;

        public SubFuncionalidadeCargoBusiness()
        {
            this._subFuncionalidadeCargoRepositorio = new SubFuncionalidadeCargoRepositorio();
        }

        /// <summary>
        /// Only Id reaches the repository. IdUsuario is used only to attribute a logged error.
        /// </summary>
        public Retorno<List<SubFuncionalidadeDTO>> SelectSubFuncionalidadeSemCargo(int Id, int IdUsuario)
        {
            Retorno<List<SubFuncionalidadeDTO>> retorno = new Retorno<List<SubFuncionalidadeDTO>>();

            try
            {
                retorno.Data = _subFuncionalidadeCargoRepositorio.SelectSubFuncionalidadeSemCargo(Id);
            }
            catch (Exception ex)
            {
                // The stack trace and raw message are stored for diagnosis, while the caller gets
                // only the generic text.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de subfuncionalidades!";
            }

            return retorno;
        }

        public Retorno<List<SubFuncionalidadeCargoDTO>> SelectSubFuncionalidadePorCargo(int Id, int IdUsuario)
        {
            Retorno<List<SubFuncionalidadeCargoDTO>> retorno = new Retorno<List<SubFuncionalidadeCargoDTO>>();

            try
            {
                List<SubFuncionalidadeCargo> lista = _subFuncionalidadeCargoRepositorio.SelectSubFuncionalidadePorCargo(Id);
                // DynamicMap turns the SubFuncionalidadeCargo entities into DTOs member by member.
                // Query or mapping failures both land in the catch.
                retorno.Data = Mapper.DynamicMap<List<SubFuncionalidadeCargoDTO>>(lista);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de subfuncionalidades!";
            }

            return retorno;
        }

        /// <summary>
        /// Acts on the link keyed by Id. Errors are logged with a null user because none is passed
        /// in.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                _subFuncionalidadeCargoRepositorio.AtivarDesativar(Id);
                // Sucesso is left untouched on success, so it keeps Retorno's starting value.
                retorno.Mensagem = "O status da subfuncionalidade foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da subfuncionalidade!";
            }

            return retorno;
        }

        public Retorno InsertSubFuncionalidadeCargo(SubFuncionalidadeCargoDTO SubFuncionalidadeCargo)
        {
            Retorno retorno = new Retorno();

            try
            {

                // The Context lives only for the duplicate check and is disposed before the method
                // returns. Save is called without it, so the insert does not go through this
                // Context.
                using (var contexto = new Context())
                {
                    // IdCargo plus IdSubFuncionalidade is the duplicate key. The query has no
                    // Ativo filter, so an inactive link also blocks a new insert.
                    var SubFuncionalidadeCheck = contexto.SubFuncionalidadeCargo.
                                               Where(x => x.IdCargo == SubFuncionalidadeCargo.IdCargo && x.IdSubFuncionalidade == SubFuncionalidadeCargo.IdSubFuncionalidade).FirstOrDefault();
                    if (SubFuncionalidadeCheck != null)
                    {
                        // A duplicate is reported as success with no Data. Only the message tells
                        // the caller that nothing was inserted.
                        retorno.Sucesso = true;
                        retorno.Mensagem = "A subfuncionalidade selecionada já está vinculada ao cargo selecionado e não poderá ser cadastrado novamente!";
                        return retorno;
                    }
                    // Example: IdCargo 2 with IdSubFuncionalidade 8 and no existing row gets a new
                    // active row, and its Id is returned in Data.
                    var rs = _subFuncionalidadeCargoRepositorio.Save(InsertEntidade(SubFuncionalidadeCargo));
                    retorno.Data = rs.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Subfuncionalidade incluída com sucesso!";
                }
            }
            catch (Exception)
            {
                // The exception is neither logged nor passed on. The caller sees only the generic
                // failure message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir a subfuncionalidade!";
            }
            return retorno;
        }

        private SubFuncionalidadeCargo InsertEntidade(SubFuncionalidadeCargoDTO SubFuncionalidadeCargo)
        {
            WellaNix.Areas.SubFuncionalidadeCargo subFuncionalidade = new WellaNix.Areas.SubFuncionalidadeCargo()
            {
                IdCargo = SubFuncionalidadeCargo.IdCargo,
                IdSubFuncionalidade = SubFuncionalidadeCargo.IdSubFuncionalidade,
            };
            // New links always start active and are dated with the current local time.
            subFuncionalidade.Ativo = true;
            subFuncionalidade.DataInclusao = Convert.ToDateTime(DateTime.Now,
                                                            System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return subFuncionalidade;
        }
    }
}

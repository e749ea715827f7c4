/*
 * Reads, saves and changes the status of cargo rows of a company. The select methods call the
 * repository and either return its list directly or map entities to CargoDTO with AutoMapper's
 * DynamicMap. Most failures are logged through ErroBusiness before a fixed message is returned.
 * InsertUpdateCargo decides by Id: a positive Id edits the row loaded from the caller's context
 * and saves that context. An Id of 0 or less checks for a duplicate description and inserts
 * through the repository's Save without that context.
 */
using BelreVik.Global;
using MibeTec.Base;
using SydeRo;
using QualeMex.Cargos;
using WellaNix.Cargos;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using AutoMapper;
using System.Linq;
using MibeTec.Erros;
using QualeMex.Base;
using WellaNix.Base;

namespace MibeTec.Global
{
    public class CargoBusiness : BaseBusiness<CargoDTO>
    {
        private readonly CargoRepositorio _cargoRepositorio;

        public CargoBusiness()
        {
            _cargoRepositorio = new CargoRepositorio();
        }

        /// <summary>
        /// The repository already returns CargoDTOs, so no mapping is done here, and errors are not
        /// logged.
        /// </summary>
        public Retorno<List<CargoDTO>> SelectCargoEmpresa(int IdEmpresa)
        {
            var retorno = new Retorno<List<CargoDTO>>();

            try
            {
                retorno.Data = _cargoRepositorio.SelectCargoEmpresa(IdEmpresa);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Cargo!";
            }

            return retorno;
        }

        public Retorno<CargoDTO> SelectCargoPorId(int Id, int IdUsuario)
        {
            var retorno = new Retorno<CargoDTO>();

            try
            {
                var cargo = _cargoRepositorio.SelectCargoPorId(Id);

                // DynamicMap builds the mapping from the runtime types when called, with no map
                // configured beforehand.
                retorno.Data = Mapper.DynamicMap<CargoDTO>(cargo);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o cargo!";
            }

            return retorno;
        }

        public Retorno AtivarDesativar(int Id)
        {
            var retorno = new Retorno();

            try
            {
                _cargoRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = "O status do cargo foi alterado com sucesso";
            }
            catch (Exception e)
            {
                // No user id is available in this method, so the error is logged with null.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do cargo!";
            }

            return retorno;
        }

        public Retorno<List<CargoDTO>> SelectCargo(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            var retorno = new Retorno<List<CargoDTO>>();

            try
            {
                var listaCargos = _cargoRepositorio.SelectCargo(IdEmpresa, CampoBusca);
                retorno.Data = Mapper.DynamicMap<List<CargoDTO>>(listaCargos);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de cargos!";
            }

            return retorno;
        }

        public Retorno<int> InsertUpdateCargo(Context contexto, CargoDTO Cargo)
        {
            var retorno = new Retorno<int>();

            try
            {
                // The row is loaded before the branch, so on update it is an entity tracked by the
                // caller's context and SaveChanges writes the changed fields. IdEmpresa and Ativo
                // keep their stored values.
                var cargo = contexto.Cargos.Where(c => c.Id == Cargo.Id).FirstOrDefault();

                // Data is set only on insert; an update returns success with Data left at its
                // default.
                if (Cargo.Id > 0)
                {
                    cargo.Id = Cargo.Id;
                    cargo.Nome = Cargo.Nome;
                    cargo.Descricao = Cargo.Descricao;
                    cargo.IdTipoCargo = Cargo.IdTipoCargo;
                    cargo.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    contexto.SaveChanges();

                    retorno.Sucesso = true;
                    retorno.Mensagem = "Cargo alterado com sucesso!";
                }
                else
                {
                    // Duplicates are detected by Descricao within the same company, in a
                    // separate context. A duplicate is not inserted and returns Sucesso false.
                    if (ValidaDuplicidade(Cargo.Descricao, Cargo.IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "O cargo digitado já existe e não poderá ser cadastrado novamente!";
                        return retorno;
                    }

                    // Unlike the update branch, this call does not receive the caller's context.
                    var insertCargo = _cargoRepositorio.Save(InsertEntidade(Cargo));

                    retorno.Data = insertCargo.Id;

                    retorno.Sucesso = true;
                    retorno.Mensagem = "Cargo incluído com sucesso!";
                }
            }
            catch (Exception)
            {
                // Any exception, whether from the update or the insert, is returned with the
                // insert message and is not logged.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o cargo!";
            }

            return retorno;
        }

        private Cargo InsertEntidade(CargoDTO Cargo)
        {
            var cargo = new Cargo
            {
                Nome = Cargo.Nome,
                Descricao = Cargo.Descricao,
                IdEmpresa = Cargo.IdEmpresa,
                IdTipoCargo = Cargo.IdTipoCargo,
            };

            cargo.Ativo = true;
            // New cargos start active; the culture argument leaves DateTime.Now unchanged.
            cargo.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return cargo;
        }

        /// <summary>
        /// Exact match on Descricao within the company; a null description matches rows whose
        /// description is null.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int idEmpresa)
        {
            var retorno = false;

            using (var contexto = new Context())
            {
                // Opening a new Context means the check does not see unsaved changes in the
                // caller's context. Inactive cargos still count as duplicates, since Ativo is not
                // filtered.
                if (contexto.Cargos.FirstOrDefault(f => f.Descricao == descricao && f.IdEmpresa == idEmpresa) != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }
    }
}

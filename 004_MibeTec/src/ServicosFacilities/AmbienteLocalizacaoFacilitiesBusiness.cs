/*
 * Lists and saves the environments (ambientes) of a facilities location.
 * SelectAmbienteLocalizacaoFacilities asks the repository for the list filtered by company, user
 * and location, then returns it through AutoMapper. SalvarAmbienteLocalizacaoFacilities picks its
 * path from the DTO's Id: a positive Id updates the row loaded from a Context, while zero or less
 * inserts a new active row, after ValidaDuplicidade rejects a description already present at the
 * same location. Every public method catches all exceptions and returns a fixed message in the
 * Retorno instead.
 */
using AutoMapper;
using MibeTec.Base;
using SydeRo;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using ZenraVel.Retornos;
using BelreVik.ServicosFacilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.ServicosFacilities
{
    public class AmbienteLocalizacaoFacilitiesBusiness : BaseBusiness<AmbienteLocalizacaoFacilitiesDTO>
    {
        /// <summary>
        /// Used for reads and for inserts; updates skip it and work directly on a Context.
        /// </summary>
        private readonly AmbienteLocalizacaoFacilitiesRepositorio _ambienteLocalizacaoFacilitiesRepositorio;

        public AmbienteLocalizacaoFacilitiesBusiness()
        {
            _ambienteLocalizacaoFacilitiesRepositorio = new AmbienteLocalizacaoFacilitiesRepositorio();
        }

        /// <summary>
        /// Returns an empty Retorno with only Sucesso false and a generic message when the query or
        /// the mapping throws; the exception details are not passed on.
        /// </summary>
        public Retorno<List<AmbienteLocalizacaoFacilitiesDTO>> SelectAmbienteLocalizacaoFacilities(int IdEmpresa, int IdUsuario, int IdLocalizacaoFacilities)
        {
            Retorno<List<AmbienteLocalizacaoFacilitiesDTO>> retorno = new Retorno<List<AmbienteLocalizacaoFacilitiesDTO>>();

            try
            {
                List<AmbienteLocalizacaoFacilitiesDTO> resultado = _ambienteLocalizacaoFacilitiesRepositorio.SelectAmbienteLocalizacaoFacilities(IdEmpresa, IdUsuario, IdLocalizacaoFacilities);
                // The repository already returns AmbienteLocalizacaoFacilitiesDTO items; they
                // still pass through AutoMapper's DynamicMap before being set as Data.
                retorno.Data = Mapper.DynamicMap<List<AmbienteLocalizacaoFacilitiesDTO>>(resultado);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = $"Ocorreu um erro ao carregar!";
            }
            return retorno;
        }

        /// <summary>
        /// Id decides insert or update: Id 7 updates row 7, while Id 0 creates a row and returns
        /// its new key in Data. Neither path throws to the caller.
        /// </summary>
        public Retorno SalvarAmbienteLocalizacaoFacilities(int idEmpresa, AmbienteLocalizacaoFacilitiesDTO ambienteLocalizacaoFacilities)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                { 
                    // The lookup runs on both paths, before the Id check, inside the Context whose
                    // change tracking SaveChanges later uses.
                    AmbienteLocalizacaoFacilities ambienteLocalizacaoFacilitiesEncontrado = context.AmbienteLocalizacaoFacilities.FirstOrDefault(f => f.Id == ambienteLocalizacaoFacilities.Id);
                    // Only this branch changes an existing row. Descricao, IdLocalizacaoFacilities
                    // and DataAtualizacao are overwritten; other columns keep their stored values.
                    if (ambienteLocalizacaoFacilities.Id > 0)
                    {
                        ambienteLocalizacaoFacilitiesEncontrado.Id = (int)ambienteLocalizacaoFacilities.Id;
                        ambienteLocalizacaoFacilitiesEncontrado.Descricao = ambienteLocalizacaoFacilities.Descricao;
                        ambienteLocalizacaoFacilitiesEncontrado.IdLocalizacaoFacilities = ambienteLocalizacaoFacilities.IdLocalizacaoFacilities;
                        // Stamps the local current time; as the value is already a DateTime, the
                        // culture passed does not change it.
                        ambienteLocalizacaoFacilitiesEncontrado.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        // Writes the changes made to the tracked entity loaded above; no duplicate
                        // check runs on this path.
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Ambiente alterado com sucesso!";
                    }
                    else
                    {
                        // Checked before any insert, so the same description cannot be added twice
                        // at one location; the method returns early without saving.
                        if (ValidaDuplicidade(ambienteLocalizacaoFacilities.IdLocalizacaoFacilities, ambienteLocalizacaoFacilities.Descricao))
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "O ambiente digitado já existe e não poderá ser cadastrada novamente!";
                            return retorno;
                        }
                        // The insert goes through the repository's own Save, not the Context
                        // opened above.
                        AmbienteLocalizacaoFacilities resultado = _ambienteLocalizacaoFacilitiesRepositorio.Save(InsertEntidade(idEmpresa, ambienteLocalizacaoFacilities));
                        // The key given to the new row is handed back in Data so the caller can
                        // refer to it.
                        retorno.Data = resultado.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Ambiente incluído com sucesso!";
                    }
                }
            }
            catch (Exception e)
            {
                // The same fixed message is used whether an insert or an update failed, and the
                // exception is not included.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir Ambiente!";
            }
            return retorno;
        }

        /// <summary>
        /// New rows are always created with Ativo true and DataInclusao set to the current local
        /// time; only Descricao and IdLocalizacaoFacilities come from the DTO.
        /// </summary>
        private AmbienteLocalizacaoFacilities InsertEntidade(int idEmpresa, AmbienteLocalizacaoFacilitiesDTO ambienteLocalizacaoFacilities)
        {
            AmbienteLocalizacaoFacilities entidade = new AmbienteLocalizacaoFacilities
            {
                Descricao = ambienteLocalizacaoFacilities.Descricao,
                IdLocalizacaoFacilities = ambienteLocalizacaoFacilities.IdLocalizacaoFacilities,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return entidade;
        }

        /// <summary>
        /// True when a row at the same location already has exactly the same Descricao, compared as
        /// the query provider compares strings.
        /// </summary>
        private bool ValidaDuplicidade(int idLocalizacao, string descricao)
        {
            bool existe = false;
            // Opens a separate Context from the caller's, so the check reads stored data
            // independently of the save that follows.
            using (Context context = new Context())
            {
                if (context.AmbienteLocalizacaoFacilities.FirstOrDefault(f => f.IdLocalizacaoFacilities == idLocalizacao && f.Descricao == descricao) != null)
                {
                    existe = true;
                }
            }
            return existe;
        }
    }
}

/*
 * Lists and saves facility locations for a company and returns Retorno results. Reads come from
 * the repository and are mapped to DTOs with AutoMapper. Saving branches on the DTO Id: a positive
 * Id updates the existing row's description through a local context. A new location is first
 * checked for an exact description match within the company, then built by InsertEntidade and
 * inserted through the repository.
 */
using AutoMapper;
using MibeTec.Base;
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
    public class LocalizacaoFacilitiesBusiness : BaseBusiness<LocalizacaoFacilitiesDTO>
    {
        private readonly LocalizacaoFacilitiesRepositorio _localizacaoFacilitiesRepositorio;

        public LocalizacaoFacilitiesBusiness()
        {
            _localizacaoFacilitiesRepositorio = new LocalizacaoFacilitiesRepositorio();

        }

        public Retorno<List<LocalizacaoFacilitiesDTO>> SelectLocalizacaoFacilities(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<List<LocalizacaoFacilitiesDTO>>();
            try
            {
                var localizacaoFacilities = _localizacaoFacilitiesRepositorio.SelectLocalizacaoFacilities(IdEmpresa, IdUsuario);
                // DynamicMap copies values by matching property names from whatever type the
                // repository returns.
                retorno.Data = Mapper.DynamicMap<List<LocalizacaoFacilitiesDTO>>(localizacaoFacilities);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return retorno;
        }

        public Retorno SalvarLocalizacaoFacilities(int idEmpresa, LocalizacaoFacilitiesDTO localizacaoFacilities)
        {
            var retorno = new Retorno();
            try
            {
                // This context serves only the update path; the duplicate check and the insert
                // each use their own.
                using (var contexto = new SydeRo.Context())
                {
                    var LocalizacaoPersist = contexto.LocalizacaoFacilities.FirstOrDefault(f => f.Id == localizacaoFacilities.Id);
                    // In the update path, if no row has that Id, LocalizacaoPersist is null and
                    // the assignment throws into the catch. The description is not checked for
                    // duplicates here, and Data is not set.
                    if (localizacaoFacilities.Id > 0)
                    {
                        LocalizacaoPersist.Id = localizacaoFacilities.Id;
                        LocalizacaoPersist.Descricao = localizacaoFacilities.Descricao;
                        LocalizacaoPersist.DataAtualizacao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br"));
                        contexto.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Localizacao Facilities alterado com sucesso!";
                    }
                    else
                    {
                        //verifica se a localização já existe
                        if (ValidaDuplicidade(idEmpresa, localizacaoFacilities.Descricao))
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "A Localização digitada já existe e não poderá ser cadastrada novamente!";
                            // Returns early so nothing is saved. ValidaDuplicidade returns true
                            // when a match exists, so true here means a duplicate.
                            return retorno;
                        }

                        // The repository Save takes no context, so the insert runs outside the one
                        // opened above. Data carries the new Id.
                        var entidadeLocalizacao = _localizacaoFacilitiesRepositorio.Save(InsertEntidade(idEmpresa, localizacaoFacilities));
                        retorno.Data = entidadeLocalizacao.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Localização incluída com sucesso!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir LocalizacaoFacilities!";
            }
            return retorno;
        }

        private LocalizacaoFacilities InsertEntidade(int idEmpresa, LocalizacaoFacilitiesDTO localizacaoFacilities)
        {
            var entidade = new LocalizacaoFacilities
            {
                Descricao = localizacaoFacilities.Descricao,
                IdEmpresa = idEmpresa,
            };
            // New locations always start active and are stamped with the current local time.
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br"));

            return entidade;
        }

        /// <summary>
        /// Returns true when the company already has a location whose Descricao equals the given
        /// text as the database compares it, for example a second "Recepção" under the same
        /// IdEmpresa, and false otherwise.
        /// </summary>
        private bool ValidaDuplicidade(int idEmpresa, string descricao)
        {
            var boolean = false;
            using (var contexto = new SydeRo.Context())
            {
                var localizacaoFacilities = contexto.LocalizacaoFacilities.FirstOrDefault(l => l.IdEmpresa == idEmpresa && l.Descricao == descricao);

                if (localizacaoFacilities != null)
                {
                    boolean = true;
                }
            }
            return boolean;
        }
    }
}

/*
 * Reads and writes brand records scoped to a company. SelectComboBandeira passes the repository's
 * list straight through. InsertUpdateBandeira branches on the DTO Id: a positive Id edits the
 * matching row of that company through its own Context, and an Id of zero or less runs
 * ValidaDuplicidade and then saves a new entity built by InsertEntidade through the repository.
 * Every failure is caught and turned into Sucesso false with a fixed Portuguese message, nothing
 * is logged, and no exception reaches the caller.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Global;
using WellaNix.Base;
using WellaNix.Clientes;
using ZenraVel.Retornos;
using BelreVik.Clientes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.Clientes
{
    public class BandeiraBusiness : BaseBusiness<BandeiraDTO>
    {
        private readonly BandeiraRepositorio _bandeiraRepositorio;

        public BandeiraBusiness()
        {
            _bandeiraRepositorio = new BandeiraRepositorio();
        }

        /// <summary>
        /// Returns the repository list unmapped as Data. On success Sucesso is not assigned, so it
        /// keeps whatever value a new Retorno starts with.
        /// </summary>
        public Retorno<List<BandeiraDTO>> SelectComboBandeira(int IdEmpresa)
        {
            Retorno<List<BandeiraDTO>> retorno = new Retorno<List<BandeiraDTO>>();
            try
            {
                var select = _bandeiraRepositorio.SelectComboBandeira(IdEmpresa);
                retorno.Data = select;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os bandeira";
            }

            return retorno;
        }

        public Retorno InsertUpdateBandeira(int idEmpresa, BandeiraDTO bandeira)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (var db = new SydeRo.Context())
                {
                    // The lookup filters by both Id and company, so an Id that belongs to another
                    // company is treated the same as one that does not exist.
                    var updateBandeira = db.Bandeiras.FirstOrDefault(f => f.Id == bandeira.Id && f.IdEmpresa == idEmpresa);
                    if (bandeira.Id > 0)
                    {

                        // If no brand of this company has this Id, updateBandeira is null and this
                        // line throws into the generic error.
                        updateBandeira.Id = bandeira.Id;
                        updateBandeira.Codigo = bandeira.Codigo;
                        updateBandeira.Nome = bandeira.Nome;
                        updateBandeira.IdRede = bandeira.IdRede;
                        // Convert.ToDateTime on a DateTime returns the same value, so the pt-br
                        // format has no effect and the stored time is the server's local clock.
                        updateBandeira.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        db.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Mensagem = "Bandeira alterado com sucesso!";
                    }
                    else
                    {
                        // The name check runs only on this insert branch and matches Nome exactly
                        // within the given company.
                        if (ValidaDuplicidade(idEmpresa, bandeira.Nome) == true)
                        {
                            // A duplicate returns Sucesso false, with Mensagem explaining the
                            // rejection.
                            retorno.Sucesso = false;
                            retorno.Mensagem = "A Bandeira digitada já existe e não poderá ser cadastrada novamente!";
                            return retorno;
                        }

                        // Save returns the stored entity, and its generated Id is handed back as
                        // Data so the caller can refer to the new brand.
                        var idRamoAtiv = _bandeiraRepositorio.Save(InsertEntidade(idEmpresa, bandeira));
                        retorno.Data = idRamoAtiv.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Bandeira incluído com sucesso!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir bandeira!";
            }
            return retorno;
        }

        /// <summary>
        /// The company comes from the parameter, not the DTO, and new brands always start active.
        /// Logo is written only here, because the update branch leaves it untouched.
        /// </summary>
        private Bandeira InsertEntidade(int idEmpresa, BandeiraDTO bandeira)
        {
            Bandeira entidade = new Bandeira
            {
                Nome = bandeira.Nome,
                Codigo = bandeira.Codigo,
                IdRede = bandeira.IdRede,
                IdEmpresa = idEmpresa,
                Logo = bandeira.Logo
            };

            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

        /// <summary>
        /// Returns true when any brand of the company already has exactly this name. It opens a
        /// Context separate from the one in InsertUpdateBandeira.
        /// </summary>
        private bool ValidaDuplicidade(int idEmpresa, string descricao)
        {
            bool retorno = false;
            using (var db = new SydeRo.Context())
            {
                var validaDuplicidade = db.Bandeiras.FirstOrDefault(f => f.IdEmpresa == idEmpresa &&
                                                                         f.Nome == descricao);
                if (validaDuplicidade != null)
                {
                    retorno = true;
                }
            }
            return retorno;
        }
    }
}

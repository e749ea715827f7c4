/*
 * Wraps a brand repository and a database Context behind methods that each return a Retorno
 * holding data, a success flag and a Portuguese message, and any exception becomes a failed
 * Retorno instead of propagating. Reads, listing, toggling and edits go straight to
 * MarcaRepositorio. InsertUpdateMarca either edits an existing row through its own Context or, for
 * a new brand, rejects a name already used in the company before it builds and saves an entity.
 * InsertMarcaCadastro saves on a Context supplied by the caller, so the caller owns that unit of
 * work.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Global;
using WellaNix.Produtos;
using ZenraVel.Retornos;
using BelreVik.Produtos;
using SydeRo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MibeTec.Produtos
{
    public class MarcaBusiness : BaseBusiness<MarcaDTO>
    {
        /// <summary>
        /// Created once in the constructor and reused by every public method of the instance.
        /// </summary>
        private readonly MarcaRepositorio _marcaRepositorio;

        public MarcaBusiness()
        {
            _marcaRepositorio = new MarcaRepositorio();
        }

        public Retorno<List<MarcaDTO>> SelectComboMarca(int IdEmpresa)
        {
            var retorno = new Retorno<List<MarcaDTO>>();
            try
            {
                // The repository list is passed through unchanged; on an exception Data stays
                // unset and only the flag and message report the failure.
                var marcas = _marcaRepositorio.SelectComboMarca(IdEmpresa);
                retorno.Data = marcas;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as marcas";
            }
            return retorno;
        }

        public Retorno InsertUpdateMarca(int idEmpresa, MarcaDTO Marca)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    // The lookup filters by both Id and company, so another company's brand is
                    // never found; for a new brand (Id 0 or less) the result is not used. If Id is
                    // positive but no row matches, the assignments below dereference null and the
                    // catch reports the generic insert error.
                    var infoMarcaBanco = context.Marcas.FirstOrDefault(x => x.Id == Marca.Id && x.IdEmpresa == idEmpresa);

                    if (Marca.Id > 0)
                    {
                        infoMarcaBanco.Id = Marca.Id;
                        infoMarcaBanco.Nome = Marca.Nome;
                        // Convert.ToDateTime given a DateTime returns it unchanged, so the pt-br
                        // provider has no effect and the local current time is stored.
                        infoMarcaBanco.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Marca alterada com sucesso!";

                    }
                    else
                    {
                        // Duplicates are checked only on insert, so a rename on the update path
                        // above is never compared with other names.
                        if (ValidaDuplicidade(idEmpresa, Marca.Nome))
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "A marca digitada já existe e não poderá ser cadastrada novamente!";
                            return retorno;
                        }

                        // This Save takes no Context, unlike InsertMarcaCadastro; the entity it
                        // returns supplies the new Id put in Data.
                        var marca = _marcaRepositorio.Save(InsertEntidade(idEmpresa, Marca));
                        retorno.Data = marca.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Marca incluída com sucesso!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir a marca!";
            }
            return retorno;
        }

        /// <summary>
        /// Builds an active brand with an empty Descricao and no image; DataAtualizacao is not set
        /// here.
        /// </summary>
        private Marca InsertEntidade(int idEmpresa, MarcaDTO Marca)
        {
            var retorno = new Marca
            {
                Nome = Marca.Nome,
                Descricao = "",
                IdEmpresa = idEmpresa,
                Ativo = true,
                Codigo = Marca.Codigo,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                Imagem = null,
            };
            return retorno;
        }

        /// <summary>
        /// Opens its own Context for one query and returns true when any brand of that company
        /// already has exactly this Nome; whether 'Acme' matches 'acme' depends on the database
        /// collation.
        /// </summary>
        private bool ValidaDuplicidade(int idEmpresa, string descricao)
        {
            bool retorno = false;
            using (Context context = new Context())
            {
                var x = context.Marcas.FirstOrDefault(f => f.IdEmpresa == idEmpresa && f.Nome == descricao);

                if (x != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }

        public Retorno<DataSet> SelectCadastroMarca(int IdEmpresa, bool Status, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _marcaRepositorio.SelectCadastroMarca(IdEmpresa, Status, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar marca!";
            }
            return retorno;
        }

        public Retorno AtivarDesativarMarca(int idMarca)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The repository decides the new state; this method sets no Data and only reports
                // the outcome.
                _marcaRepositorio.AtivarDesativarMarca(idMarca);
                retorno.Mensagem = "O marca foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o marca!";
            }
            return retorno;
        }

        /// <summary>
        /// Uses the caller's Context, so the save joins any transaction the caller opened; no
        /// duplicate check is made. A null result from Save and an exception both give Sucesso
        /// false, and an exception puts its own text in the message.
        /// </summary>
        public Retorno<int> InsertMarcaCadastro(Context context, MarcaCadastroDTO Marca)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                var MarcaRetorno = _marcaRepositorio.Save(context, InsertEntidadeMarca(Marca));
                if (MarcaRetorno != null)
                {
                    retorno.Data = MarcaRetorno.Id;

                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar marca";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Unlike InsertEntidade, takes Descricao and IdEmpresa from the DTO and sets
        /// DataAtualizacao to null explicitly.
        /// </summary>
        private Marca InsertEntidadeMarca(MarcaCadastroDTO marca)
        {
            var retorno = new Marca
            {
                Nome = marca.Nome,
                Descricao = marca.Descricao,
                IdEmpresa = marca.IdEmpresa,
                Ativo = true,
                Codigo = marca.Codigo,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataAtualizacao = null
            };

            return retorno;
        }

        public Retorno AlterarMarca(MarcaCadastroDTO MarcaDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                _marcaRepositorio.AlterarMarca(MarcaDTO);
                retorno.Mensagem = "Marca alterada com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar marca!";
            }
            return retorno;
        }

        public Retorno<MarcaCadastroDTO> SelectMarca(int IdMarca)
        {
            Retorno<MarcaCadastroDTO> retorno = new Retorno<MarcaCadastroDTO>();
            var context = new Context();
            try
            {
                var MarcaRetorno = _marcaRepositorio.SelectMarca(IdMarca);
                // DynamicMap copies members by matching names at runtime without a preconfigured
                // map; a failure in lookup or mapping is reported as not found.
                retorno.Data = Mapper.DynamicMap<MarcaCadastroDTO>(MarcaRetorno);

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum marca encontrado!";
            }

            return retorno;

        }

    }

}

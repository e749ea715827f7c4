/*
 * Reads student categories through a repository and maps the entities to DTOs with AutoMapper's
 * static Mapper.DynamicMap, returning them in a Retorno with a translated error message on
 * failure. ValidaDuplicidade opens its own Context to check whether a category name is already
 * taken.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using AutoMapper.QueryableExtensions;

namespace MibeTec.Sports
{
    public class CategoriaAlunoBusiness : BaseBusiness<CategoriaAlunoDTO>
    {
        private readonly CategoriaAlunoRepositorio _repositorio;

        public CategoriaAlunoBusiness()
        {
            _repositorio = new CategoriaAlunoRepositorio();
        }

        public Retorno<CategoriaAlunoDTO> SelectCategoriaAlunoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<CategoriaAlunoDTO>();
            try
            {
                CategoriaAluno entidade = _repositorio.SelectCategoriaAlunoPorId(Id);

                // DynamicMap creates the entity-to-DTO map from the runtime types when first
                // needed, so this pair needs no explicit CreateMap.
                retorno.Data = Mapper.DynamicMap<CategoriaAlunoDTO>(entidade);
            }
            catch (Exception)
            {
                // The exception is not logged; only the flag and the translated "txtOcorreuErro"
                // text reach the caller.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<CategoriaAlunoDTO>> SelectCategoriaAlunoPorIdEmpresa(int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<List<CategoriaAlunoDTO>>();
            try
            {
                var entidades = _repositorio.SelectCategoriaAlunoPorIdEmpresa(IdEmpresa);

                retorno.Data = Mapper.DynamicMap<List<CategoriaAlunoDTO>>(entidades);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Returns true when another category already has this exact Nome. The name match runs in
        /// the database with no company filter. When id is not 0, the record with that id is then
        /// dropped in memory, so a category being edited does not clash with itself. Example: a
        /// category with Id 3 named "Sub 15" gives false for ("Sub 15", 3) and true for ("Sub 15",
        /// 0).
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id)
        {
            bool retorno = false;
            using (Context contexto = new Context())
            {
                var obj = contexto.CategoriaAlunos.Where(w => w.Nome == descricao).ToList();
                
                if (id != 0)
                {
                    obj = obj.Where(w => w.Id != id).ToList();
                }

                if (obj.Count() > 0)
                {
                    retorno = true;
                }
            }
            return retorno;
        }
    }
}

/*
 * Manages class objectives per company: listing them through the repository and mapping to DTOs
 * with AutoMapper, and saving them with a per-company name uniqueness check.
 * InsertUpdateObjetivoAula opens its own Context and first runs ValidaDuplicidade, which opens a
 * second Context. It returns early with a duplicate message when the name is taken, and otherwise
 * chooses update or insert by the Id. Failures are reported through the result object, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using SydeRo;
using BelreVik.Sports;
using WellaNix.Sports;
using System.Globalization;
namespace MibeTec.Sports
{
    public class ObjetivoAulaBusiness : BaseBusiness<ObjetivoAulaDTO>
    {
        private readonly ObjetivoAulaRepositorio _objetivoAulaRepositorio;

        public ObjetivoAulaBusiness()
        {
            _objetivoAulaRepositorio = new ObjetivoAulaRepositorio();
        }

        public Retorno<List<ObjetivoAulaDTO>> SelectObjetivoAulaPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<List<ObjetivoAulaDTO>>();
            try
            {
                var objetivoAulaEntidade = _objetivoAulaRepositorio.SelectObjetivoAulaPorEmpresa(IdEmpresa);
                // DynamicMap builds the DTO list from the entities at runtime without a prior
                // mapping configuration.
                retorno.Data = AutoMapper.Mapper.DynamicMap<List<ObjetivoAulaDTO>>(objetivoAulaEntidade);
            }
            catch (Exception er)
            {
                #region Log
                new ErroBusiness().IncluirErro(IdUsuario, er.StackTrace, er.Message);
                #endregion

                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");

            }
            return retorno;
        }

        public Retorno InsertUpdateObjetivoAula(ObjetivoAulaDTO ObjetivoAula)
        {
            var retorno = new Retorno();

            try
            {

                using (var contexto = new Context())
                {
                    // Loaded before the duplicate check, but used only by the update path.
                    var ObjetivoAulaEntidade = contexto.ObjetivoAula.FirstOrDefault(f => f.Id == ObjetivoAula.Id);
                    // This runs before any write, so a taken name blocks both inserts and edits.
                    if (ValidaDuplicidade(ObjetivoAula.Nome, ObjetivoAula.Id, ObjetivoAula.IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ObjetivoAula.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;

                    }

                    // If Id is positive but no row exists, ObjetivoAulaEntidade is null, the next
                    // line throws, and the catch returns the generic error.
                    if (ObjetivoAula.Id > 0)
                    {
                        ObjetivoAulaEntidade.Id = ObjetivoAula.Id;
                        ObjetivoAulaEntidade.Nome = ObjetivoAula.Nome;
                        ObjetivoAulaEntidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        contexto.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ObjetivoAula.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // Save is not passed the contexto opened above, unlike the update path,
                        // which saves on it.
                        var ObjetivoAulaSave = _objetivoAulaRepositorio.Save(InsertEntidade(ObjetivoAula));
                        // Data carries the new id only on insert.
                        retorno.Data = ObjetivoAulaSave.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ObjetivoAula.IdEmpresa, "txtRegistroCadastrado");
                    }




                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The exception is not logged; user 0 is used for the translation.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ObjetivoAula.IdEmpresa, "txtOcorreuErro");

            }

            return retorno;
        }


        private ObjetivoAula InsertEntidade(ObjetivoAulaDTO ObjetivoAula)
        {
            return new ObjetivoAula
            {
                Nome = ObjetivoAula.Nome,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                IdEmpresa = ObjetivoAula.IdEmpresa
            };
        }

        /// <summary>
        /// Returns true when another active objective in the same company has exactly this name. An
        /// edit excludes its own row: with an active row Id 7 named "A" in company 5, saving Id 7
        /// with that name gives false, while saving a new record (Id 0) with it gives true.
        /// Inactive rows never count, so a deactivated name can be used again.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id, int IdEmpresa)
        {
            var duplicidade = false;

            using (var contexto = new Context())
            {
                // Name, company and Ativo are filtered in the query; the id exclusion is applied
                // in memory afterwards.
                var valida = contexto.ObjetivoAula.Where(f => f.Nome == descricao && f.IdEmpresa == IdEmpresa && f.Ativo).ToList();

                if (id != 0)
                {
                    valida = valida.Where(w => w.Id != id).ToList();
                }
                if (valida.Count() > 0)
                {
                    duplicidade = true;
                }

            }
            return duplicidade;


        }

    }
}

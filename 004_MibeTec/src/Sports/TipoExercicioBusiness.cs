/*
 * Manages exercise types per company: it lists them as DTOs and inserts or updates one by name.
 * InsertUpdateTipoExercicio first loads the matching row. It then asks ValidaDuplicidade, which
 * uses its own Context, whether another active type of the same company already has that name.
 * Only after that check does it update the loaded entity or insert a new one built by
 * InsertEntidade. Failures come back as a Retorno with Sucesso false and a translated message
 * rather than as exceptions.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class TipoExercicioBusiness : BaseBusiness<TipoExercicioDTO>
    {
        private readonly TipoExercicioRepositorio _tipoExercicioRepositorio;

        public TipoExercicioBusiness()
        {
            _tipoExercicioRepositorio = new TipoExercicioRepositorio();
        }

        public Retorno<List<TipoExercicioDTO>> SelectTipoExercicioPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<List<TipoExercicioDTO>>();
            try
            {
                // Rows are mapped dynamically to DTOs. On an exception the error is logged with
                // the user id and Data stays unset.
                var list = _tipoExercicioRepositorio.SelectTipoExercicioPorEmpresa(IdEmpresa);
                retorno.Data = Mapper.DynamicMap<List<TipoExercicioDTO>>(list);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(new int?(IdUsuario), e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno InsertUpdateTipoExercicio(TipoExercicioDTO TipoExercicio)
        {
            var retorno = new Retorno();

            try
            {
                using (var contexto = new Context())
                {
                    // Matches on both Id and IdEmpresa, so an Id belonging to another company
                    // yields null; with Id > 0 the assignments below then throw, and the catch
                    // returns the generic error message.
                    var tipoExercicio = contexto.TipoExercicio.FirstOrDefault(p => p.Id == TipoExercicio.Id && p.IdEmpresa == TipoExercicio.IdEmpresa);

                    // A duplicate name stops here with Sucesso false and the duplicate message.
                    if (ValidaDuplicidade(TipoExercicio.Nome, TipoExercicio.Id, TipoExercicio.IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TipoExercicio.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }

                    // Updates change the entity tracked by this context and set no Data, though
                    // they report the same message as inserts; inserts go through the repository
                    // and return the new Id in Data.
                    if (TipoExercicio.Id > 0)
                    {

                        tipoExercicio.Id = TipoExercicio.Id;
                        tipoExercicio.Nome = TipoExercicio.Nome;
                        // Convert.ToDateTime on a DateTime returns it unchanged, so the culture
                        // has no effect and the stored value is simply the current local time.
                        tipoExercicio.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        contexto.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TipoExercicio.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        var _TipoExercicio = _tipoExercicioRepositorio.Save(InsertEntidade(TipoExercicio));
                        retorno.Data = _TipoExercicio.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TipoExercicio.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                // Unlike the list method, this path does not log the exception.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TipoExercicio.IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        private TipoExercicio InsertEntidade(TipoExercicioDTO TipoExercicio)
        {
            var TipoExercicioEntidade = new WellaNix.Sports.TipoExercicio()
            {
                Nome = TipoExercicio.Nome,
                IdEmpresa = TipoExercicio.IdEmpresa
            };

            // New types always start active; Id is left for the store to assign.
            TipoExercicioEntidade.Ativo = true;
            TipoExercicioEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return TipoExercicioEntidade;
        }

        /// <summary>
        /// Returns true when another active row of the same company has exactly this name. For an
        /// update the row's own Id is dropped from the matches: saving Id 5 under its current name
        /// "Corrida" finds nothing and passes, while a new entry (Id 0) named "Corrida" finds Id 5
        /// and is rejected. Inactive rows never count.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id, int IdEmpresa)
        {
            bool valida = false;

            using (var contexto = new Context())
            {


                var select = contexto.TipoExercicio.Where(p => p.Nome == descricao && p.IdEmpresa == IdEmpresa && p.Ativo).ToList();

                if (id != 0)
                {
                    select = select.Where(w => w.Id != id).ToList();
                }

                if (select.Count() > 0)
                {
                    valida = true;
                }
            }
            return valida;
        }
    }
}

/*
 * Reads and saves class categories for a company and wraps each result in a Retorno object. The
 * read methods call CategoriaTurmaRepositorio and map its entities to CategoriaTurmaDTO with
 * AutoMapper's DynamicMap. When a read throws, the error is logged through ErroBusiness, Sucesso
 * is set false and Mensagem holds the translated "txtOcorreuErro" term. InsertUpdateCategoriaTurma
 * first runs ValidaDuplicidade on the name within the company. It then either edits the row
 * tracked in its own Context (Id above zero) or builds a new entity with InsertEntidade and passes
 * it to the repository's Save.
 */
namespace MibeTec.Sports
{
    using AutoMapper;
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

    public class CategoriaTurmaBusiness : MibeTec.Base.BaseBusiness<QualeMex.Sports.CategoriaTurmaDTO>
    {
        /// <summary>
        /// Created in the constructor and used by the read methods and by inserts; the update path
        /// edits through its own Context instead.
        /// </summary>
        private readonly CategoriaTurmaRepositorio _categoriaTurmaRepositorio;

        public CategoriaTurmaBusiness()
        {
            _categoriaTurmaRepositorio = new CategoriaTurmaRepositorio();
        }

        public ZenraVel.Retornos.Retorno<CategoriaTurmaDTO> SelectCategoriaTurmaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<CategoriaTurmaDTO> ret = new Retorno<CategoriaTurmaDTO>();
            try
            {
                // Returns the category only when it belongs to the given company.
                using (Context ctx = new Context())
                {
                    // When the category is missing or belongs to another company, Data keeps its
                    // default and the catch is not reached, so nothing marks the miss as an error.
                    if (ctx.CategoriaTurmas.Any(i => i.Id == Id && i.IdEmpresa == IdEmpresa))
                    {
                        var dadosCategoria = _categoriaTurmaRepositorio.SelectCategoriaTurmaPorId(Id);
                        ret.Data = Mapper.DynamicMap<CategoriaTurmaDTO>(dadosCategoria);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log gets the user Id, stack trace and message, and the caller gets only a
                // translated generic term instead of the exception.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return ret;
        }
        public ZenraVel.Retornos.Retorno<List<CategoriaTurmaDTO>> SelectCategoriaTurmaPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<CategoriaTurmaDTO>> ret = new Retorno<List<CategoriaTurmaDTO>>();
            try
            {
                // No company check happens here beyond the Id handed to the repository query.
                var dadosCategoria = _categoriaTurmaRepositorio.SelectCategoriaTurmaPorEmpresa(IdEmpresa);
                ret.Data = Mapper.DynamicMap<List<CategoriaTurmaDTO>>(dadosCategoria);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return ret;
        }
        public ZenraVel.Retornos.Retorno<List<CategoriaTurmaDTO>> SelectCategoriaTurmaPorTurma(int IdEmpresa, int IdUsuario, int IdTurma)
        {
            Retorno<List<CategoriaTurmaDTO>> ret = new Retorno<List<CategoriaTurmaDTO>>();
            try
            {
                var dadosCategoria = _categoriaTurmaRepositorio.SelectCategoriaTurmaPorTurma(IdEmpresa, IdTurma);
                ret.Data = Mapper.DynamicMap<List<CategoriaTurmaDTO>>(dadosCategoria);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return ret;
        }
        public Retorno InsertUpdateCategoriaTurma(CategoriaTurmaDTO CategoriaTurma)
        {
            Retorno res = new Retorno();
            try
            {
                using (Context ctx = new Context())
                {
                    // ent is null when no row with this Id exists in this company; the update
                    // branch then throws on the first assignment and the catch returns
                    // txtOcorreuErro.
                    var ent = ctx.CategoriaTurmas.FirstOrDefault(i => i.Id == CategoriaTurma.Id && i.IdEmpresa == CategoriaTurma.IdEmpresa);
                    // A duplicate returns Sucesso = false with the "duplicate" message, and nothing
                    // is saved.
                    if (ValidaDuplicidade(CategoriaTurma.Nome, CategoriaTurma.Id, CategoriaTurma.IdEmpresa))
                    {
                        res.Sucesso = false;
                        res.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, CategoriaTurma.IdEmpresa, "txtRegistroDuplicado");
                        return res;
                    }
                    // Id above zero means update: only Nome, DuracaoAula and DataAtualizacao
                    // change, and SaveChanges on this same Context writes them; zero or a negative
                    // Id inserts.
                    if (CategoriaTurma.Id > 0)
                    {
                        ent.Id = CategoriaTurma.Id;
                        ent.Nome = CategoriaTurma.Nome;
                        ent.DuracaoAula = CategoriaTurma.DuracaoAula;
                        // DateTime.Now is already a DateTime, so the conversion returns the local
                        // time unchanged.
                        ent.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        ctx.SaveChanges();
                        res.Sucesso = true;
                        res.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, CategoriaTurma.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // Save returns the stored entity, and its Id goes back in Data so the
                        // caller gets the new key.
                        var ret = _categoriaTurmaRepositorio.Save(InsertEntidade(CategoriaTurma));
                        res.Data = ret.Id;
                        res.Sucesso = true;
                        res.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, CategoriaTurma.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                // This catch records nothing through ErroBusiness, and translations in this method
                // pass 0 as the user Id.
                res.Sucesso = false;
                res.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, CategoriaTurma.IdEmpresa, "txtOcorreuErro");
            }
            return res;
        }
        private CategoriaTurma InsertEntidade(CategoriaTurmaDTO CategoriaTurma)
        {
            var ent = new CategoriaTurma
            {
                Nome = CategoriaTurma.Nome,
                DuracaoAula = CategoriaTurma.DuracaoAula,
                IdEmpresa = CategoriaTurma.IdEmpresa
            };
            // New categories always start active, with DataInclusao set to the local time.
            ent.Ativo = true;
            ent.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return ent;
        }
        /// <summary>
        /// Returns true when another category of the same company already has exactly this name,
        /// inactive ones included. Same-name rows are loaded first and the current Id is removed in
        /// memory, so an update that keeps its own name passes. Example: with a row {Id 5,
        /// "Sub-15"}, saving Id 5 as "Sub-15" gives false, while saving Id 0 as "Sub-15" gives
        /// true.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id, int IdEmpresa)
        {
            bool ret = false;
            using (Context ctx = new Context())
            {
                var lst = ctx.CategoriaTurmas.Where(f => f.Nome == descricao && f.IdEmpresa == IdEmpresa).ToList();

                if (id != 0)
                {
                    lst = lst.Where(w => w.Id != id).ToList();
                }

                if (lst.Count() > 0)
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}

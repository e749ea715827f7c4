/*
 * Reads, saves and toggles classes for a company and returns each result wrapped in a Retorno
 * object. The read methods pass straight to TurmaRepositorio. Some map its entities to
 * CadastroTurmaDTO with AutoMapper, and others return the repository's DTOs as they come. Each
 * read logs any exception through ErroBusiness and returns the translated error term.
 * InsertUpdateTurma rejects a name already used for the same client, then edits the row tracked in
 * its own Context or builds a new one with InsertEntidade and saves it through the repository.
 * Court and client Ids of 0 are stored as null.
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

    public class TurmaBusiness : MibeTec.Base.BaseBusiness<QualeMex.Sports.CadastroTurmaDTO>
    {
        /// <summary>
        /// Created in the constructor and shared by the read, toggle and insert paths; the update
        /// and duplicate check open their own Context.
        /// </summary>
        private readonly TurmaRepositorio _turmaRepositorio;
        
        public TurmaBusiness()
        {
            _turmaRepositorio = new TurmaRepositorio();
            
        }

        public ZenraVel.Retornos.Retorno<List<QualeMex.Sports.TurmaAppDTO>> SelectTurmaApp(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<TurmaAppDTO>> ret = new Retorno<List<TurmaAppDTO>>();
            try
            {
                // The repository's list is returned without mapping, and IdUsuario is passed into
                // the query as well as used for error logging.
                ret.Data = _turmaRepositorio.SelectTurmaApp(IdEmpresa, IdUsuario);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return ret;
        }
        public ZenraVel.Retornos.Retorno<CadastroTurmaDTO> SelectCadastroTurmaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<CadastroTurmaDTO> ret = new Retorno<CadastroTurmaDTO>();
            try
            {
                // Uses the one-argument overload, which takes the Id alone; IdEmpresa is used here
                // only to translate the error message.
                var dadosTurma = _turmaRepositorio.SelectTurmaPorId(Id);
                ret.Data = Mapper.DynamicMap<CadastroTurmaDTO>(dadosTurma);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return ret;
        }
        public ZenraVel.Retornos.Retorno<List<CadastroTurmaDTO>> SelectTurmaPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<CadastroTurmaDTO>> ret = new Retorno<List<CadastroTurmaDTO>>();
            try
            {
                var dadosTurma = _turmaRepositorio.SelectTurmaPorEmpresa(IdEmpresa);
                ret.Data = Mapper.DynamicMap<List<CadastroTurmaDTO>>(dadosTurma);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return ret;
        }
        
        public ZenraVel.Retornos.Retorno<List<CadastroTurmaDTO>> SelectTurmaPorClienteEmpresa(int IdEmpresa, int IdUsuario, int IdCliente)
        {
            Retorno<List<CadastroTurmaDTO>> ret = new Retorno<List<CadastroTurmaDTO>>();
            try
            {
                // The repository query takes both the company and the client, and its entities are
                // mapped to CadastroTurmaDTO.
                var dadosTurma = _turmaRepositorio.SelectTurmaPorClienteEmpresa(IdEmpresa, IdCliente);
                ret.Data = Mapper.DynamicMap<List<CadastroTurmaDTO>>(dadosTurma);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return ret;
        }

        public ZenraVel.Retornos.Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno res = new Retorno();
            try
            {

                // The repository changes the state; afterwards this method only sets the generic
                // "registered" term and leaves Data empty.
                _turmaRepositorio.AtivarDesativar(Id);
                res.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                // This log entry is written with a null user instead of IdUsuario.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                res.Sucesso = false;
                res.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return res;
        }
        public ZenraVel.Retornos.Retorno<TurmaDTO> SelectTurmaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<TurmaDTO> ret = new Retorno<TurmaDTO>();
            try
            {
                // This overload takes the company first and then the Id, and its TurmaDTO result
                // is returned without mapping.
                ret.Data = _turmaRepositorio.SelectTurmaPorId(IdEmpresa, Id);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return ret;
        }
        public Retorno<List<TurmaDTO>> SelectTurma(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCliente)
        {
            Retorno<List<TurmaDTO>> ret = new Retorno<List<TurmaDTO>>();
            try
            {
                // CampoBusca and the IdCliente array are passed unchanged to the repository query.
                ret.Data = _turmaRepositorio.SelectTurma(IdEmpresa, IdUsuario, CampoBusca, IdCliente);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return ret;
        }
        public Retorno InsertUpdateTurma(CadastroTurmaDTO Turma)
        {
            Retorno res = new Retorno();
            try
            {
                using (Context ctx = new Context())
                {
                    // ent is null when no class with this Id exists in this company; the update
                    // branch then throws and the catch returns txtOcorreuErro.
                    var ent = ctx.Turmas.FirstOrDefault(i => i.Id == Turma.Id && i.IdEmpresa == Turma.IdEmpresa);
                    // The duplicate check runs before the Id branch, so a rename that collides is
                    // rejected even on update, with Sucesso false and the duplicate message.
                    if (ValidaDuplicidade(Turma.Nome, Turma.Id, Turma.IdEmpresa, Turma.IdCliente))
                    {
                        res.Sucesso = false;
                        res.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Turma.IdEmpresa, "txtRegistroDuplicado");
                        return res;
                    }
                    // An update changes only Nome, IdQuadra, IdCategoriaTurma and DataAtualizacao.
                    // The stored IdCliente is kept, even though the duplicate check above used the
                    // DTO's IdCliente.
                    if (Turma.Id > 0)
                    {
                        ent.Id = Turma.Id;
                        ent.Nome = Turma.Nome;
                        // A court Id of 0 means no court and is stored as null.
                        ent.IdQuadra = Turma.IdQuadra == 0 ? null : (int?)Turma.IdQuadra;
                        ent.IdCategoriaTurma = Turma.IdCategoriaTurma;
                        ent.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        ctx.SaveChanges();
                        res.Sucesso = true;
                        res.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Turma.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // The saved entity's new Id is returned in Data.
                        var ret = _turmaRepositorio.Save(InsertEntidade(Turma));
                        res.Data = ret.Id;
                        res.Sucesso = true;
                        res.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Turma.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch records nothing through ErroBusiness, and translations here pass 0 as
                // the user Id.
                res.Sucesso = false;
                res.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Turma.IdEmpresa, "txtOcorreuErro");
            }
            return res;
        }
        private Turma InsertEntidade(CadastroTurmaDTO Turma)
        {
            // A court or client Id of 0 becomes null. The new class starts active, with
            // DataInclusao set to the local time.
            var ent = new Turma
            {
                Nome = Turma.Nome,
                IdQuadra = Turma.IdQuadra == 0 ? null : (int?)Turma.IdQuadra,
                IdCliente = Turma.IdCliente == 0 ? null : (int?)Turma.IdCliente,
                IdCategoriaTurma = Turma.IdCategoriaTurma,
                IdEmpresa = Turma.IdEmpresa
            };
            ent.Ativo = true;
            ent.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return ent;
        }
        /// <summary>
        /// Returns true when an active class of this company already has exactly this name for the
        /// same client, other than the class being edited; inactive classes never count.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id, int IdEmpresa, int IdCliente)
        {
            bool ret = false;
            using (Context ctx = new Context())
            {
                //Validar por cliente
                var quadras = ctx.Quadras.Where(f => f.IdEmpresa == IdEmpresa && f.IdCliente == IdCliente && f.Ativo).Select(s => s.Id).ToList();
                var lst = new List<Turma>();
                if (quadras.Count > 0)
                {
                    lst = ctx.Turmas.Where(f => f.Nome == descricao && f.IdEmpresa == IdEmpresa && f.Ativo && quadras.Contains((int)f.IdQuadra)).ToList();
                }
                else
                {
                    lst = ctx.Turmas.Where(f => f.Nome == descricao && f.IdEmpresa == IdEmpresa && f.Ativo && f.IdCliente == IdCliente).ToList();
                }

                // The edited class is removed in memory, so saving Id 12 under its own name is not
                // a clash; with id 0 (insert) every match counts.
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

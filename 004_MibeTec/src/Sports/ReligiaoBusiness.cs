/*
 * Manages the religion lookup table and returns each result inside a Retorno. Reads go through the
 * repository and are mapped to DTOs with AutoMapper. Read failures are logged through ErroBusiness
 * and reported with a message translated for the user and company. InsertUpdateReligiao opens a
 * Context, loads the row whose Id matches, and runs the name duplicate check in a second Context.
 * It then either edits the loaded row and saves the context, or builds a new entity and saves it
 * through the repository. Unlike the reads, the insert and update messages are translated with
 * user and company 0.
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
    /// <summary>
    /// Religions are stored with a company; the name search and duplicate check here filter by
    /// company.
    /// </summary>
    public class ReligiaoBusiness : BaseBusiness<ReligiaoDTO>
    {
        readonly ReligiaoRepositorio _religiaoRepositorio;

        public ReligiaoBusiness()
        {
            _religiaoRepositorio = new ReligiaoRepositorio();
        }

        public Retorno<ReligiaoDTO> SelectReligiaoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ReligiaoDTO> retorno = new Retorno<ReligiaoDTO>();
            try
            {
                // The lookup is by Id alone, so a row belonging to another company is returned as
                // well. IdEmpresa is used only for the error message.
                Religiao Entidade = _religiaoRepositorio.SelectReligiaoPorId(Id);
                retorno.Data = Mapper.DynamicMap<ReligiaoDTO>(Entidade);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<ReligiaoDTO>> SelectReligioesAtivas(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ReligiaoDTO>> retorno = new Retorno<List<ReligiaoDTO>>();
            try
            {
                // Filtering is left to the repository, which receives only the company Id.
                List<Religiao> Entidade = _religiaoRepositorio.SelectReligioesAtivas(IdEmpresa);
                retorno.Data = Mapper.DynamicMap<List<ReligiaoDTO>>(Entidade);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {

                // Errors are logged with a null user Id. Success reuses the registered-record text
                // rather than an activation message.
                _religiaoRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;

        }

        public Retorno<List<ReligiaoDTO>> SelectReligiao(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<ReligiaoDTO>> retorno = new Retorno<List<ReligiaoDTO>>();
            try
            {
                // The repository search receives just the search text; results are then limited
                // to IdEmpresa.
                List<Religiao> Entidades = _religiaoRepositorio.SelectReligiao(CampoBusca).Where(e => e.IdEmpresa == IdEmpresa).ToList();
                // An empty result after the company filter is still a success with an empty list.
                retorno.Data = Mapper.DynamicMap<List<ReligiaoDTO>>(Entidades);

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }


        public Retorno InsertUpdateReligiao(ReligiaoDTO Religiao)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    // For a new record the Id is 0 and no row is expected, leaving entidadeExiste
                    // null for the insert path.
                    Religiao entidadeExiste = context.Religiaos.Where(E => E.Id == Religiao.Id).FirstOrDefault();
                    // A duplicate returns Sucesso false with the duplicate message instead of
                    // saving.
                    if (ValidaDuplicidade(Religiao.Nome, Religiao.Id, entidadeExiste != null ? entidadeExiste.IdEmpresa : Religiao.IdEmpresa))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroDuplicado");
                        return retorno;
                    }

                    // Ids above zero take the update path. If no row with that Id exists,
                    // entidadeExiste is null, the assignment below throws, and the catch returns
                    // the generic error message.
                    if (Religiao.Id > 0)
                    {
                        // Only Nome and DataAtualizacao actually change. IdEmpresa and Ativo keep
                        // their stored values, and the Id assignment writes back the same value.
                        entidadeExiste.Id = Religiao.Id;
                        entidadeExiste.Nome = Religiao.Nome;
                        entidadeExiste.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        // SaveChanges commits on this method's own Context because entidadeExiste
                        // was loaded from it.
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // New records go through the repository's Save, and Data carries the new
                        // Id; the update path leaves Data unset.
                        Religiao entidade = _religiaoRepositorio.Save(InsertEntidade(Religiao));
                        retorno.Data = entidade.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }

        private Religiao InsertEntidade(ReligiaoDTO Religiao)
        {


            Religiao ReligiaoEntidade = new Religiao
            {
                Nome = Religiao.Nome,
                IdEmpresa = Religiao.IdEmpresa

            };
            ReligiaoEntidade.Ativo = true;
            // New religions start active. The culture argument leaves DateTime.Now unchanged.
            ReligiaoEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return ReligiaoEntidade;
        }


        /// <summary>
        /// Matches on exact name within one company and both active and inactive rows; for an
        /// existing record its own Id is excluded.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id, int? idEmpresa)
        {
            bool valida = false;
            using (Context context = new Context())
            {
                // Example: name X exists in company 3 as rows Id 5 and 7. Editing Id 5 leaves row
                // 7 after the exclusion below, so this returns true; a new X with Id 0 keeps both
                // rows and also returns true.
                List<Religiao> ReligiaosDuplicadas = context.Religiaos.Where(f => f.Nome == descricao && f.IdEmpresa == idEmpresa).ToList();
                // Any nonzero id is excluded, while id 0 keeps every match.
                if (id != 0)
                {
                    ReligiaosDuplicadas = ReligiaosDuplicadas.Where(w => w.Id != id).ToList();
                }

                if (ReligiaosDuplicadas.Count() > 0)
                {
                    valida = true;
                }
            }
            return valida;
        }
    }
}

/*
 * Serves club records for the sports area: lookups by Id, by league, by search text and of active
 * clubs, plus a status toggle and insert or update. Repository results are mapped to ClubeDTO with
 * DynamicMap, and every user-facing message is a dictionary key translated by
 * DicionarioRepositorio. InsertUpdateClube runs ValidaDuplicidade before branching on the Id, so
 * the name rule covers both new and edited clubs; it then edits through its own Context or inserts
 * through the repository. Some catch blocks log to ErroBusiness and some do not.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Sports;
using WellaNix.Base;
using WellaNix.Sports;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class ClubeBusiness : BaseBusiness<ClubeDTO>
    {
        private readonly ClubeRepositorio _clubeRepositorio;

        public ClubeBusiness()
        {
            _clubeRepositorio = new ClubeRepositorio();
        }

        /// <summary>
        /// IdUsuario and IdEmpresa only choose the language of the error text. The query itself
        /// uses just the club Id.
        /// </summary>
        public Retorno<ClubeDTO> SelectClubePorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ClubeDTO> retorno = new Retorno<ClubeDTO>();
            try
            {
                var select = _clubeRepositorio.SelectClubePorId(Id);
                retorno.Data = Mapper.DynamicMap<ClubeDTO>(select);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;

        }

        /// <summary>
        /// The repository flips the status. Success is reported with the txtRegistroCadastrado
        /// term, and the logged error carries no user.
        /// </summary>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                _clubeRepositorio.AtivarDesativar(Id);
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

        /// <summary>
        /// CampoBusca goes to the repository as given, and the repository decides how it is
        /// matched.
        /// </summary>
        public Retorno<List<ClubeDTO>> SelectClube(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<ClubeDTO>> retorno = new Retorno<List<ClubeDTO>>();
            try
            {
                var select = _clubeRepositorio.SelectClube(CampoBusca);
                retorno.Data = Mapper.DynamicMap<List<ClubeDTO>>(select);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Unlike SelectClube, failures here are not logged; they are only translated into
        /// txtOcorreuErro.
        /// </summary>
        public Retorno<List<ClubeDTO>> SelectClubePorIdLiga(int IdLiga, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ClubeDTO>> retorno = new Retorno<List<ClubeDTO>>();
            try
            {
                var select = _clubeRepositorio.SelectClubePorIdLiga(IdLiga);
                retorno.Data = Mapper.DynamicMap<List<ClubeDTO>>(select);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno<List<ClubeDTO>> SelectClubeAtivo(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ClubeDTO>> retorno = new Retorno<List<ClubeDTO>>();
            try
            {
                var select = _clubeRepositorio.SelectClubeAtivo();
                retorno.Data = Mapper.DynamicMap<List<ClubeDTO>>(select);
                // Each name is prefixed with its league, so a club "Alpha" in league "Liga 1" is
                // shown as "Liga 1 - Alpha". This relies on the mapped DTO carrying Liga, and any
                // exception in the loop ends in the catch below with a logged error.
                foreach (var clube in retorno.Data)
                {
                    clube.Nome = clube.Liga.Nome + " - " + clube.Nome;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno InsertUpdateClube(ClubeDTO clube)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (var db = new SydeRo.Context())
                {
                    // Loaded before the duplicate check and used only by the edit branch. If no
                    // club has this Id, the edit throws and the catch returns txtOcorreuErro.
                    var updateClube = db.Clubes.FirstOrDefault(f => f.Id == clube.Id);

                    // A duplicate returns Sucesso false with the duplicate message, so nothing is
                    // saved and callers see it as not done.
                    if (ValidaDuplicidade(clube.Nome, clube.Id) == true)
                    {
                        retorno.Sucesso = false;
                        // The method receives no user or company, so 0 is passed for both when
                        // translating every message in it.
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroDuplicado");
                        return retorno;
                    }
                    else if (clube.Id > 0)
                    {

                        updateClube.Id = clube.Id;
                        updateClube.Nome = clube.Nome;
                        updateClube.IdLiga = clube.IdLiga;

                        updateClube.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        db.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // The insert goes through the repository's own Save rather than the db
                        // context opened above, and Data receives the generated Id.
                        var idClube = _clubeRepositorio.Save(InsertEntidade(clube));

                        retorno.Data = idClube.Id;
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

        /// <summary>
        /// New clubs copy only name and league, always start active, and get the current local time
        /// as DataInclusao.
        /// </summary>
        private Clube InsertEntidade(ClubeDTO clube)
        {
            var entidade = new Clube
            {
                Nome = clube.Nome,
                IdLiga = clube.IdLiga
            };

            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return entidade;
        }

        /// <summary>
        /// Finds clubs with exactly this name across all clubs, then drops the club's own row when
        /// editing. Example: editing Id 5 named "Alpha", where only club 5 has that name, leaves an
        /// empty list, so the result is false. Inserting "Alpha" with Id 0 keeps club 5 in the
        /// list, so the result is true.
        /// </summary>
        private bool ValidaDuplicidade(string descricao, int id)
        {
            bool retorno = false;

            using (var db = new SydeRo.Context())
            {
                var validaDuplicidade = db.Clubes.Where(f => f.Nome == descricao).ToList();

                if (id != 0)
                {
                    validaDuplicidade = validaDuplicidade.Where(w => w.Id != id).ToList();
                }

                if (validaDuplicidade.Count() > 0)
                {
                    retorno = true;
                }
            }

            return retorno;
        }
    }
}

/*
 * Manages links between a student and a responsible person. InsertResponsavelAluno writes through
 * the passed context, either stamping an update time on the row with the given Id or inserting a
 * new active link. AtivarDesativar and SelectResponsavelPorAluno wrap repository calls in a
 * Retorno with translated messages. LiberarCriacaoResponsavelAluno decides whether a new link may
 * be created, and along the way it reactivates a matching existing link and deactivates the
 * others, so calling it has side effects.
 */
using System;
using AutoMapper;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Global;
using WellaNix.Sports;
using BelreVik.Global;
using BelreVik.Sports;
using System.Linq;
using System.Globalization;
using MibeTec.Erros;
using MibeTec.Base;
using ZenraVel.Retornos;
using System.Collections.Generic;

namespace MibeTec.Sports
{
    public class ResponsavelAlunoBusiness : BaseBusiness<ResponsavelAlunoDTO>
    {
        private readonly ResponsavelAlunoRepositorio _responsavelAlunoRepositorio;

        public ResponsavelAlunoBusiness()
        {
            _responsavelAlunoRepositorio = new ResponsavelAlunoRepositorio();
        }

        public Retorno<int> InsertResponsavelAluno(Context context, ResponsavelAlunoDTO ResponsavelAluno)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var ExisteResponsavelAluno = context.ResponsavelAlunos.FirstOrDefault(f => f.Id == ResponsavelAluno.Id);
                // The branch is chosen by the incoming Id, not by whether the lookup found a row:
                // a positive Id means update, and 0 or less means insert.
                if(ResponsavelAluno.Id > 0)
                {
                    ExisteResponsavelAluno.Id = ResponsavelAluno.Id;
                    ExisteResponsavelAluno.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    context.SaveChanges();
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
                else
                {
                    // Unlike the update path, the insert returns the new Id in retorno.Data.
                    var Entidade = _responsavelAlunoRepositorio.Save(context, InsertEntidade(ResponsavelAluno));
                    retorno.Data = Entidade.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }
        private ResponsavelAluno InsertEntidade(ResponsavelAlunoDTO ResponsavelAluno)
        {
            return new ResponsavelAluno()
            {
                IdAluno = ResponsavelAluno.IdAluno,
                IdResponsavel = ResponsavelAluno.IdResponsavel,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }
        /// <summary>
        /// Delegates to the repository with the row id. On success Sucesso is not set here and the
        /// message is the registered term; errors are logged with no user id.
        /// </summary>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                _responsavelAlunoRepositorio.AtivarDesativar(Id);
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
        public Retorno<List<ResponsavelAlunoDTO>> SelectResponsavelPorAluno(int IdAluno, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ResponsavelAlunoDTO>> retorno = new Retorno<List<ResponsavelAlunoDTO>>();
            try
            {
                var Lista = _responsavelAlunoRepositorio.SelectResponsavelPorAluno(IdAluno);
                // AutoMapper's DynamicMap converts the repository list into DTOs by matching
                // member names.
                retorno.Data = Mapper.DynamicMap<List<ResponsavelAlunoDTO>>(Lista);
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
        /// Returns true when a new link should be created. With no links it returns true, and with
        /// one link to the same responsible person it returns false and changes nothing. Otherwise
        /// the list is scanned: the first link to this person is reactivated if inactive and makes
        /// the result false, and every other link is deactivated. For example, with links to
        /// persons 5 and 7 and a request for 7, the link to 5 is deactivated, the link to 7 is kept
        /// and the result is false. A request for 9 deactivates both links and returns true, and
        /// any exception gives false.
        /// </summary>
        public bool LiberarCriacaoResponsavelAluno(ResponsavelAlunoDTO ResponsavelAluno)
        {
            bool liberar = false;
            try
            {
                var Lista = _responsavelAlunoRepositorio.SelectResponsavelPorAluno(ResponsavelAluno.IdAluno);
                if (Lista.Count > 0)
                {
                    if (Lista.Count == 1 && Lista[0].IdResponsavel == ResponsavelAluno.IdResponsavel)
                    {
                        liberar = false;
                        return liberar;
                    }
                    else
                    {
                        liberar = true;
                        for (int i = 0; i < Lista.Count; i++)
                        {
                            var ItemLista = Lista[i];
                            // The liberar check limits reactivation to the first matching link; a
                            // second link to the same person falls to the else branch and is
                            // deactivated.
                            if (ItemLista.IdResponsavel == ResponsavelAluno.IdResponsavel && liberar != false)
                            {
                                // AtivarDesativar is called only when the row is inactive, so here
                                // it turns the link on.
                                if (!ItemLista.Ativo)
                                    _responsavelAlunoRepositorio.AtivarDesativar(ItemLista.Id);
                                liberar = false;
                            }
                            else
                            {
                                _responsavelAlunoRepositorio.Desativar(ItemLista.Id);
                            }
                        }
                    }
                }
                else
                {
                    liberar = true;
                }
            }
            catch (Exception ex)
            {
                liberar = false;
            }
            return liberar;
        }
    }
}

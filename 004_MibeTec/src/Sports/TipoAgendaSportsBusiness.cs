/*
 * Manages agenda types per company and optional client: listing, fetching by Id, toggling active,
 * and insert-or-update. Saving first rejects a description that already exists for the same
 * company and client. It then either edits the tracked row in place or inserts a new one through
 * the repository. Failures in listing, fetching and toggling are logged through ErroBusiness.
 * Every failure comes back as a Retorno with Sucesso false and a message translated for the user
 * and company.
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
    public class TipoAgendaSportsBusiness : BaseBusiness<TipoAgendaSportsDTO>
    {
        private readonly TipoAgendaSportsRepositorio _tipoAgendaSportsRepositorio;
        public TipoAgendaSportsBusiness()
        {
            _tipoAgendaSportsRepositorio = new TipoAgendaSportsRepositorio();
        }

        public Retorno<List<TipoAgendaSportsDTO>> SelectTipoAgendaSportsPorEmpresa(int IdEmpresa, int IdUsuario, int? IdCliente)
        {
            Retorno<List<TipoAgendaSportsDTO>> retorno = new Retorno<List<TipoAgendaSportsDTO>>();
            try
            {
                // IdUsuario is used only for error logging and message translation, not for
                // filtering.
                List<TipoAgendaSports> tipoagendasports = _tipoAgendaSportsRepositorio.SelectTipoAgendaSportsPorEmpresa(IdEmpresa, IdCliente);
                // The entity list becomes a DTO list through AutoMapper's dynamic map, which needs
                // no explicit map set up for these types.
                retorno.Data = Mapper.DynamicMap<List<TipoAgendaSportsDTO>>(tipoagendasports);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }


        public Retorno<TipoAgendaSportsDTO> SelectTipoAgendaSportsPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<TipoAgendaSportsDTO> retorno = new Retorno<TipoAgendaSportsDTO>();
            try
            {

                // The repository returns the DTO directly, so no mapping step is needed here.
                retorno.Data = _tipoAgendaSportsRepositorio.SelectTipoAgendaSportsPorId(Id);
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

                // The repository decides the new active state from the current one. The success
                // message reuses the same text as a saved record.
                _tipoAgendaSportsRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                // The error is logged without a user, unlike the two select methods, which pass
                // IdUsuario.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }




        public Retorno InsertUpdateTipoAgendaSports(TipoAgendaSportsDTO TipoAgendaSports)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    // The row is loaded before the duplicate check but used only in the update
                    // branch. It is null for Id 0, and for a positive Id with no row, the update
                    // throws and lands in the catch.
                    TipoAgendaSports tipo = context.TipoAgendaSports.FirstOrDefault(f => f.Id == TipoAgendaSports.Id);

                    // The check runs in its own Context, so it sees only data already saved, not
                    // changes pending here.
                    if (this.ValidaDuplicidade(TipoAgendaSports))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TipoAgendaSports.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }

                    if (TipoAgendaSports.Id > 0)
                    {
                        // Only Descricao, IdCliente, Cor and Aula are editable. IdEmpresa and
                        // Ativo keep their stored values.
                        tipo.Id = TipoAgendaSports.Id;
                        tipo.Descricao = TipoAgendaSports.Descricao;
                        tipo.IdCliente = TipoAgendaSports.IdCliente;
                        tipo.Cor = TipoAgendaSports.Cor;
                        tipo.Aula = TipoAgendaSports.Aula;
                        tipo.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TipoAgendaSports.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // Data is set only on insert, carrying the new Id. On update, Data stays
                        // empty and the caller already knows the Id.
                        var idtipoagendasports = _tipoAgendaSportsRepositorio.Save(InsertEntidade(TipoAgendaSports));
                        retorno.Data = idtipoagendasports.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TipoAgendaSports.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                // Errors are not logged here, unlike the select and toggle methods. The message is
                // translated for the company alone, with user 0.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TipoAgendaSports.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        private TipoAgendaSports InsertEntidade(TipoAgendaSportsDTO TipoAgendaSports)
        {
            // New agenda types always start active and are stamped with the current local time.
            return new TipoAgendaSports()
            {
                Descricao = TipoAgendaSports.Descricao,

                Cor = TipoAgendaSports.Cor,

                IdEmpresa = TipoAgendaSports.IdEmpresa,

                IdCliente = TipoAgendaSports.IdCliente,

                Ativo = true,

                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),

                Aula = TipoAgendaSports.Aula
            };
        }

        /// <summary>
        /// Returns true when another row in the same company and client already uses this exact
        /// Descricao.
        /// </summary>
        private bool ValidaDuplicidade(TipoAgendaSportsDTO TipoAgendaSports)
        {
            bool ret = false;
            using (Context context = new Context())
            {
                // IdCliente is part of the match, so the same description may exist once per
                // client within a company. The string comparison follows the database's own rules.
                var retornoValida = context.TipoAgendaSports.Where(f => f.IdEmpresa == TipoAgendaSports.IdEmpresa && f.IdCliente == TipoAgendaSports.IdCliente && f.Descricao == TipoAgendaSports.Descricao).ToList();
                if (TipoAgendaSports.Id != 0)
                {
                    // When editing, the row itself is removed from the matches. For example,
                    // saving Id 5 unchanged matches only row 5, which is filtered out, so the save
                    // goes through. If row 8 has the same description, it stays in the list and
                    // blocks the save.
                    retornoValida = retornoValida.Where(w => w.Id != TipoAgendaSports.Id).ToList();
                }
                if (retornoValida.Count() > 0)
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}

/*
 * Manages uniform sizes per company and returns each result inside a Retorno. Reads call the
 * repository and map entities to DTOs with AutoMapper. Read failures are logged through
 * ErroBusiness and the error message is translated for the user and company.
 * InsertUpdateTamanhoUniforme loads the row with the DTO's Id in its own Context and runs the
 * duplicate check in a second Context. It then either edits and saves the loaded row or creates a
 * new active row through the repository. Only active rows with the same name and company count as
 * duplicates.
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
    public class TamanhoUniformeBusiness : BaseBusiness<TamanhoUniformeDTO>
    {
        readonly TamanhoUniformeRepositorio _TamanhoUniformeRepositorio;

        public TamanhoUniformeBusiness()
        {
            _TamanhoUniformeRepositorio = new TamanhoUniformeRepositorio();
        }

        public Retorno<TamanhoUniformeDTO> SelectTamanhoUniformePorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<TamanhoUniformeDTO> retorno = new Retorno<TamanhoUniformeDTO>();
            try
            {
                // The lookup is by Id only. IdEmpresa serves only the error message translation.
                TamanhoUniforme Entidade = _TamanhoUniformeRepositorio.SelectTamanhoUniformePorId(Id);
                retorno.Data = Mapper.DynamicMap<TamanhoUniformeDTO>(Entidade);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<TamanhoUniformeDTO>> SelectTamanhoUniformePorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<TamanhoUniformeDTO>> retorno = new Retorno<List<TamanhoUniformeDTO>>();
            try
            {
                // The parameter order here is company first, then user, unlike the other reads in
                // this class.
                List<TamanhoUniforme> Entidade = _TamanhoUniformeRepositorio.SelectTamanhoUniformePorEmpresa(IdEmpresa);
                retorno.Data = Mapper.DynamicMap<List<TamanhoUniformeDTO>>(Entidade);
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

                // Errors are logged with a null user Id. Success reuses the registered-record
                // text.
                _TamanhoUniformeRepositorio.AtivarDesativar(Id);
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

        public Retorno<List<TamanhoUniformeDTO>> SelectTamanhoUniforme(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<TamanhoUniformeDTO>> retorno = new Retorno<List<TamanhoUniformeDTO>>();
            try
            {
                // Unlike the religion search, company filtering happens in the repository, which
                // receives IdEmpresa together with the search text.
                List<TamanhoUniforme> Entidades = _TamanhoUniformeRepositorio.SelectTamanhoUniforme(IdEmpresa, CampoBusca);
                retorno.Data = Mapper.DynamicMap<List<TamanhoUniformeDTO>>(Entidades);

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }


        public Retorno InsertUpdateTamanhoUniforme(TamanhoUniformeDTO TamanhoUniforme)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    // For an insert the Id is 0 and this normally yields null, which the insert
                    // path never touches.
                    TamanhoUniforme entidadeExiste = context.TamanhoUniformes.Where(E => E.Id == TamanhoUniforme.Id).FirstOrDefault();
                    // A duplicate returns Sucesso false with the duplicate message, so callers can
                    // tell it apart from a save.
                    if (ValidaDuplicidade(TamanhoUniforme.Nome, TamanhoUniforme.Id, TamanhoUniforme.IdEmpresa))
                    {
                        // The duplicate check uses the DTO's IdEmpresa even on update, so a DTO
                        // carrying a different company than the stored row is checked against that
                        // other company.
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TamanhoUniforme.IdEmpresa, "txtRegistroDuplicado");
                        return retorno;
                    }

                    // An Id above zero with no stored row leaves entidadeExiste null. The
                    // assignment below then throws, and the catch returns the generic error
                    // message.
                    if (TamanhoUniforme.Id > 0)
                    {
                        entidadeExiste.Id = TamanhoUniforme.Id;
                        // Only the name and update time change. IdEmpresa stays as stored even
                        // though the duplicate check used the DTO's value.
                        entidadeExiste.Nome = TamanhoUniforme.Nome;
                        entidadeExiste.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        // SaveChanges persists the edit because entidadeExiste was loaded through,
                        // and is tracked by, this Context.
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TamanhoUniforme.IdEmpresa, "txtRegistroCadastrado");
                    }
                    else
                    {
                        // Data is set only here, to the new Id; an update leaves it unset.
                        TamanhoUniforme entidade = _TamanhoUniformeRepositorio.Save(InsertEntidade(TamanhoUniforme));
                        retorno.Data = entidade.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TamanhoUniforme.IdEmpresa, "txtRegistroCadastrado");
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, TamanhoUniforme.IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        private TamanhoUniforme InsertEntidade(TamanhoUniformeDTO TamanhoUniforme)
        {


            TamanhoUniforme TamanhoUniformeEntidade = new TamanhoUniforme
            {
                Nome = TamanhoUniforme.Nome,
                IdEmpresa = TamanhoUniforme.IdEmpresa,

            };
            TamanhoUniformeEntidade.Ativo = true;
            // New sizes start active. The culture argument leaves DateTime.Now unchanged, so the
            // stored value is the server's local time.
            TamanhoUniformeEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return TamanhoUniformeEntidade;
        }


        private bool ValidaDuplicidade(string descricao, int id, int IdEmpresa)
        {
            bool valida = false;
            using (Context context = new Context())
            {
                // Because f.Ativo is required, a name held only by an inactive size can be reused,
                // unlike the religion check, which also counts inactive rows. Example: company 2
                // has an active M (Id 4) and an inactive M (Id 9). A new M finds Id 4 and is
                // rejected, but once Id 4 is deactivated the same insert would pass.
                List<TamanhoUniforme> TamanhoUniformesDuplicadas = context.TamanhoUniformes.Where(f => f.Nome == descricao && f.IdEmpresa == IdEmpresa && f.Ativo).ToList();
                // A nonzero id removes the record itself, so saving a size under its current name
                // is not a duplicate.
                if (id != 0)
                {
                    TamanhoUniformesDuplicadas = TamanhoUniformesDuplicadas.Where(w => w.Id != id).ToList();
                }

                if (TamanhoUniformesDuplicadas.Count() > 0)
                {
                    valida = true;
                }
            }
            return valida;
        }
    }
}

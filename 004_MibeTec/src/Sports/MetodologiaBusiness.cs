/*
 * Wraps the methodology repository so callers get a Retorno result instead of an exception. Reads
 * and the active toggle pass straight to MetodologiaRepositorio, and any failure becomes Sucesso
 * false plus a translated message looked up through DicionarioRepositorio. InsertUpdateMetodologia
 * works on a Context supplied by the caller, so its writes belong to whatever transaction that
 * caller opened; ProcessoMetodologia uses it that way. Three of the five public methods also log
 * the exception through ErroBusiness before setting the message.
 */
using System;
using System.Collections.Generic;
using QualeMex.Sports;
using WellaNix.Sports;
using BelreVik.Sports;
using System.Linq;
using System.Globalization;
using BelreVik.Global;
using MibeTec.Erros;
using SydeRo;
using ZenraVel.Retornos;
using MibeTec.Base;

namespace MibeTec.Sports
{
    public class MetodologiaBusiness : BaseBusiness<MetodologiaDTO>
    {
        /// <summary>
        /// Created once in the constructor; reads, the toggle and inserts go through it, while the
        /// update branch of InsertUpdateMetodologia edits the context directly instead.
        /// </summary>
        private readonly MetodologiaRepositorio _metodologiaRepositorio;

        public MetodologiaBusiness()
        {
            _metodologiaRepositorio = new MetodologiaRepositorio();
        }

        public Retorno<List<MetodologiaDTO>> SelectMetodologiaApp(int IdEmpresa, string caminhoImagemMetodologia)
        {
            var retorno = new Retorno<List<MetodologiaDTO>>();

            try
            {
                retorno.Data = _metodologiaRepositorio.SelectMetodologiaApp(IdEmpresa, caminhoImagemMetodologia);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // No error is logged here, and user id 0 is passed to the translation lookup, so
                // the message depends only on the company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno<MetodologiaDTO> SelectMetodologiaPorId(int Id, int IdUsuario, int IdEmpresa, string CaminhoArquivosMetodologia, string CaminhoImagemPerfil)
        {
            var retorno = new Retorno<MetodologiaDTO>();

            try
            {
                // Only the id and the two paths reach the repository; IdUsuario and IdEmpresa are
                // used just for logging and the translated error text.
                retorno.Data = _metodologiaRepositorio.SelectMetodologiaPorId(Id, CaminhoArquivosMetodologia, CaminhoImagemPerfil);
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
            var retorno = new Retorno();

            try
            {
                // The repository decides the new state; this method only reports the outcome, and
                // the success text reuses the registration message key.
                _metodologiaRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                // The error is logged with a null user, unlike the read methods, which pass
                // IdUsuario.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno<List<MetodologiaDTO>> SelectMetodologia(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            var retorno = new Retorno<List<MetodologiaDTO>>();

            try
            {
                // CampoBusca is forwarded unchanged; how empty or null search text filters is left
                // to the repository.
                retorno.Data = _metodologiaRepositorio.SelectMetodologia(IdEmpresa, CampoBusca);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno<int> InsertUpdateMetodologia(Context contexto, MetodologiaDTO Metodologia)
        {
            var retorno = new Retorno<int>();

            try
            {
                // Looked up before the Id check so the tracked entity is ready for the update
                // branch; for a new record with Id 0 the result is not used.
                var metodologiaBanco = contexto.Metodologia.FirstOrDefault(x => x.Id == Metodologia.Id);
                // An Id above zero updates; 0 or a negative value inserts a new row. If no row has
                // that Id, metodologiaBanco is null, the first assignment below throws, and the
                // catch returns Sucesso false.
                if (Metodologia.Id > 0)
                {
                    metodologiaBanco.Id = Metodologia.Id;
                    metodologiaBanco.Titulo = Metodologia.Titulo;
                    metodologiaBanco.Descricao = Metodologia.Descricao;
                    metodologiaBanco.Ordem = Metodologia.Ordem;
                    // Only Titulo, Descricao, Ordem and this timestamp change; IdEmpresa and Ativo
                    // keep their stored values, and Data is never assigned on this branch.
                    metodologiaBanco.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    // SaveChanges runs on the caller's context, so the change is committed or
                    // rolled back together with the caller's transaction.
                    contexto.SaveChanges();

                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Metodologia.IdEmpresa, "txtRegistroCadastrado");
                }
                else
                {
                    var metodologia = _metodologiaRepositorio.Save(contexto, InsertEntidade(Metodologia));

                    // The generated Id is returned so ProcessoMetodologia can keep it in
                    // IdMetodologia.
                    retorno.Data = metodologia.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Metodologia.IdEmpresa, "txtRegistroCadastrado");
                }
            }
            catch (Exception)
            {
                // Exceptions are not logged here; the caller only sees the translated message.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Metodologia.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Builds the entity to insert by copying the editable fields and the company, then marks
        /// it active with the current time as inclusion date. Id is not set here; the saved
        /// entity's Id is read back afterwards.
        /// </summary>
        private Metodologia InsertEntidade(MetodologiaDTO metodologia)
        {
            var metodologiaNovo = new Metodologia()
            {
                Titulo = metodologia.Titulo,
                Descricao = metodologia.Descricao,
                Ordem = metodologia.Ordem,
                IdEmpresa = metodologia.IdEmpresa
            };

            metodologiaNovo.Ativo = true;
            metodologiaNovo.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return metodologiaNovo;
        }
    }
}

/*
 * Wraps the repository for images attached to a methodology, returning Retorno objects with
 * translated messages instead of throwing. Listing and the active toggle pass through to
 * MetodologiaImagemRepositorio and log failures via ErroBusiness. InsertUpdateMetodologiaImagem
 * saves on a Context the caller supplies, so the insert joins the caller's transaction and is
 * committed or rolled back with it.
 */
using System;
using System.Collections.Generic;
using QualeMex.Sports;
using WellaNix.Sports;
using BelreVik.Sports;
using System.Globalization;
using BelreVik.Global;
using MibeTec.Erros;
using SydeRo;
using ZenraVel.Retornos;
using MibeTec.Base;

namespace MibeTec.Sports
{
    public class MetodologiaImagemBusiness : BaseBusiness<MetodologiaImagemDTO>
    {
        private readonly MetodologiaImagemRepositorio _metodologiaImagemRepositorio;

        public MetodologiaImagemBusiness()
        {
            _metodologiaImagemRepositorio = new MetodologiaImagemRepositorio();
        }

        public Retorno<List<MetodologiaImagemDTO>> SelectMetodologiaImagemPorIdMetodologia(int IdMetodologia, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<List<MetodologiaImagemDTO>>();

            try
            {
                // Returns the images for one methodology id; IdUsuario and IdEmpresa serve only
                // for logging and the error text.
                retorno.Data = _metodologiaImagemRepositorio.SelectMetodologiaImagemPorIdMetodologia(IdMetodologia);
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
                _metodologiaImagemRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                // Logged without a user id; IdUsuario is used only for the translated message.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno InsertUpdateMetodologiaImagem(Context contexto, MetodologiaImagemDTO MetodologiaImagem)
        {
            var retorno = new Retorno();

            try
            {
                // Every call inserts a new row: the DTO's Id is never consulted, so there is no
                // update path, and passing an existing image adds another record.
                var metodologiaImagem = _metodologiaImagemRepositorio.Save(contexto, InsertEntidade(MetodologiaImagem));

                retorno.Data = metodologiaImagem.Id;
                retorno.Sucesso = true;
                // User and company are both 0 in these lookups because the method receives
                // neither.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
            }
            catch (Exception)
            {
                // Failures are not logged, only reported through the translated message.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Copies the methodology link, GUID and image value, then marks the image active and
        /// stamps the current time as its inclusion date.
        /// </summary>
        private MetodologiaImagem InsertEntidade(MetodologiaImagemDTO metodologiaImagem)
        {
            var metodologiaImagemNovo = new MetodologiaImagem()
            {
                IdMetodologia = metodologiaImagem.IdMetodologia,
                GUID = metodologiaImagem.GUID,
                Imagem = metodologiaImagem.Imagem
            };

            metodologiaImagemNovo.Ativo = true;
            metodologiaImagemNovo.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return metodologiaImagemNovo;
        }
    }
}

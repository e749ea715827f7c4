/*
 * Toggles and creates the records that link a responsavel to a documento, returning a Retorno with
 * a translated message. AtivarDesativar passes the link id to the repository and translates its
 * messages for the given user and company. InsertResponsavelDocumento builds a new active entity
 * through InsertEntidade and saves it in the caller's Context. DocumentoBusiness calls
 * AtivarDesativar when a toggled documento has no aluno link.
 */
using AutoMapper;
using MibeTec.Base;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Globalization;

namespace MibeTec.Sports
{
    public class ResponsavelDocumentoBusiness : BaseBusiness<ResponsavelDocumentoDTO>
    {
        private readonly ResponsavelDocumentoRepositorio _responsavelDocumentoRepositorio;

        public ResponsavelDocumentoBusiness()
        {
            _responsavelDocumentoRepositorio = new ResponsavelDocumentoRepositorio();
        }


        /// <summary>
        /// Exceptions are logged through ErroBusiness with no user id and reported as Sucesso =
        /// false with txtOcorreuErro. On success only Mensagem is set.
        /// </summary>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                _responsavelDocumentoRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno<int> InsertResponsavelDocumento(Context context, ResponsavelDocumentoDTO ResponsavelDocumento)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // Data receives the Id of the entity returned by Save. Messages use user 0 and
                // company 0, and the exception is not logged on failure.
                WellaNix.Sports.ResponsavelDocumento ResponsavelDocumentoEntidade = _responsavelDocumentoRepositorio.Save(context, InsertEntidade(ResponsavelDocumento));

                retorno.Data = ResponsavelDocumentoEntidade.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }



        private ResponsavelDocumento InsertEntidade(ResponsavelDocumentoDTO ResponsavelDocumento)
        {
            WellaNix.Sports.ResponsavelDocumento responsavelDocumento = new WellaNix.Sports.ResponsavelDocumento()
            {
               
                IdResponsavel = ResponsavelDocumento.IdResponsavel,
                IdDocumento = ResponsavelDocumento.IdDocumento,
            };

            // Links always start active. DataInclusao is the local current time, since the pt-br
            // provider leaves a DateTime value unchanged.
            responsavelDocumento.Ativo = true;
            responsavelDocumento.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return responsavelDocumento;
        }
    }
}

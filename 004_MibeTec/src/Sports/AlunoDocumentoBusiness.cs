/*
 * Toggles and creates the records that link an aluno to a documento, reporting each outcome
 * through a Retorno whose Mensagem is a dictionary term looked up for user 0 and company 0.
 * AtivarDesativar passes the link id to the repository. InsertAlunoDocumento builds a new active
 * entity through InsertEntidade and saves it in the caller's Context. DocumentoBusiness calls
 * AtivarDesativar when a documento that belongs to an aluno is toggled.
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
    public class AlunoDocumentoBusiness : BaseBusiness<AlunoDocumentoDTO>
    {
        private readonly AlunoDocumentoRepositorio _alunoDocumentoRepositorio;

        public AlunoDocumentoBusiness()
        {
            _alunoDocumentoRepositorio = new AlunoDocumentoRepositorio();
        }


        /// <summary>
        /// Id is the link record's id. Any exception is logged through ErroBusiness with no user id
        /// and turned into Sucesso = false. On success only Mensagem is set here.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                _alunoDocumentoRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }


        public Retorno<int> InsertAlunoDocumento(Context context, AlunoDocumentoDTO AlunoDocumento)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                WellaNix.Sports.AlunoDocumento AlunoDocumentoEntidade = _alunoDocumentoRepositorio.Save(context, InsertEntidade(AlunoDocumento));

                retorno.Data = AlunoDocumentoEntidade.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                // The exception is not passed to IncluirErro here, and Data is left unset.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }



        private AlunoDocumento InsertEntidade(AlunoDocumentoDTO AlunoDocumento)
        {
            WellaNix.Sports.AlunoDocumento alunoDocumento = new WellaNix.Sports.AlunoDocumento()
            {
               
                IdAluno = AlunoDocumento.IdAluno,
                IdDocumento = AlunoDocumento.IdDocumento,
            };

            alunoDocumento.Ativo = true;
            // Passing a DateTime through Convert.ToDateTime with a format provider returns the
            // same value, so this records the local current time.
            alunoDocumento.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return alunoDocumento;
        }
    }
}

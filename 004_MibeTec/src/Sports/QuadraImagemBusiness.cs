/*
 * Manages images attached to a quadra: toggling an image's active flag, inserting an image row in
 * a context the caller supplies, and listing one quadra's images as DTOs. Each public method wraps
 * its repository call in a Retorno. AtivarDesativar and SelectQuadraImagem log failures through
 * ErroBusiness, while InsertQuadraImagem only reports them.
 */
using MibeTec.Erros;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using AutoMapper;

namespace MibeTec.Sports
{
    public class QuadraImagemBusiness : Base.BaseBusiness<QuadraImagemDTO>
    {
        /// <summary>
        /// Built in the constructor and shared by all three public methods.
        /// </summary>
        private readonly QuadraImagemRepositorio _quadraImagemRepositorio;

        public QuadraImagemBusiness()
        {
            _quadraImagemRepositorio = new QuadraImagemRepositorio();
        }

        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The repository decides the new state. This method only wraps the result, and on
                // failure it logs without a user id.
                _quadraImagemRepositorio.AtivarDesativar(Id);

                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        public Retorno<int> InsertQuadraImagem(SydeRo.Context context, QuadraImagemDTO QuadraImagem)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // No GUID lookup precedes the save, so every call adds a row even when that GUID
                // is already stored. The caller owns the context passed to the repository.
                var id = _quadraImagemRepositorio.Save(context, InsertEntidade(QuadraImagem)).Id;
                retorno.Data = id;
                retorno.Sucesso = true;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
            }
            catch (Exception)
            {
                // The error is not logged, and both messages are looked up with zero user and
                // company ids.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }

        private QuadraImagem InsertEntidade(QuadraImagemDTO QuadraImagem)
        {
            // Imagem is stored exactly as the DTO gives it. The row starts active, and
            // DataInclusao is the unchanged local DateTime.Now.
            return new QuadraImagem()
            {
                IdQuadra = QuadraImagem.IdQuadra,
                GUID= QuadraImagem.GUID,
                Imagem = QuadraImagem.Imagem,
                Ativo= true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }

        public Retorno<List<QuadraImagemDTO>> SelectQuadraImagem(int IdQuadra, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<QuadraImagemDTO>> retorno = new Retorno<List<QuadraImagemDTO>>();
            try
            {
                var dado = _quadraImagemRepositorio.SelectQuadraImagem(IdQuadra);
                // DynamicMap turns the repository's result into a list of DTOs by matching
                // property names, without a registered map.
                retorno.Data = Mapper.DynamicMap<List<QuadraImagemDTO>>(dado);
            }
            catch (Exception erro)
            {
                // Errors are logged with the caller's IdUsuario, and the error term is looked up
                // for that user and company.
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }
    }
}

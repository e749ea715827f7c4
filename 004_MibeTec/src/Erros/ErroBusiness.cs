/*
 * Records an error as an active row stamped with the server's local time. IncluirErro fills an
 * ErroDTO through ObterDTO, maps it to an Erro entity with AutoMapper's DynamicMap and saves it
 * through the repository created in the constructor. LogisticaBusiness calls it from a catch
 * block.
 */
using System;
using MibeTec.Base;
using QualeMex.Erros;
using WellaNix.Erros;
using ZenraVel.Retornos;
using BelreVik.Erros;
using AutoMapper;
using QualeMex.Usuarios;
using MibeTec.Usuarios;

namespace MibeTec.Erros
{
    public class ErroBusiness : BaseBusiness<ErroDTO>
    {
        private readonly ErroRepositorio _erroRepositorio;

        public ErroBusiness()
        {
            EntityType = typeof(Erro);
            RepositoryType = typeof(ErroRepositorio);
            _erroRepositorio = new ErroRepositorio();
        }

        public void IncluirErro(int? idUsuario, string rastro, string mensagem)
        {
            var erroDTO = ObterDTO(idUsuario, rastro, mensagem);
            _erroRepositorio.Save(Mapper.DynamicMap<Erro>(erroDTO));
            return;
        }

        private ErroDTO ObterDTO(int? idUsuario, string rastro, string mensagem)
        {
            var erroDTO = new ErroDTO();
            erroDTO.IdUsuario = idUsuario;
            erroDTO.Rastro = rastro;
            erroDTO.Mensagem = mensagem;
            erroDTO.Ativo = true;
            erroDTO.DataInclusao = DateTime.Now;
            return erroDTO;
        }

    }
}

/*
 * Loads a user's current mood with the list of selectable mood values attached, and separately
 * loads the user's mood history. Each result is wrapped in a Retorno that turns exceptions into a
 * failure message.
 */
using System;
using MibeTec.Base;
using QualeMex.Global;
using ZenraVel.Retornos;
using System.Collections.Generic;
using BelreVik.Global;

namespace MibeTec.Global
{
    public class HumorUsuarioBusiness : BaseBusiness<QualeMex.Global.HumorUsuarioDTO>
    {
        private readonly HumorRepositorio _humorUsuarioRepositorio;

        public HumorUsuarioBusiness()
        {
            _humorUsuarioRepositorio = new HumorRepositorio();
        }

        public Retorno<HumorUsuarioDTO> SelectHumor(int IdUsuario)
        {
            var retorno = new Retorno<HumorUsuarioDTO>();

            try
            {
                retorno.Data = _humorUsuarioRepositorio.SelectHumor(IdUsuario);

                // Domain 6800 from ValorBusiness supplies the options attached to the mood. If the
                // repository returned null, the assignment below throws and the catch reports that
                // no mood was found.
                var lista = new ValorBusiness().SelectValorDominio(IdUsuario, 6800);
                retorno.Data.ListaHumor = lista.Data;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Humor encontrado!";
            }
            return retorno;
        }

        public Retorno<List<HumorHistoricoDTO>> SelectHumorHistorico(int IdUsuario)
        {
            var retorno = new Retorno<List<HumorHistoricoDTO>>();

            try
            {
                retorno.Data = _humorUsuarioRepositorio.SelectHumorHistorico(IdUsuario);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar histórico de humor!";
            }
            return retorno;
        }
    }
}

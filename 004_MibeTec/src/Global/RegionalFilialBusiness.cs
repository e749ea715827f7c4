/*
 * Manages links between a regional and a filial. Each method wraps one repository call and turns
 * an exception into Sucesso false. The messages refer to the Regional rather than to the link.
 * Inserts build an active link entity from the two ids and save it on the caller's Context.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using SydeRo;


namespace MibeTec.Global
{
    public class RegionalFilialBusiness : BaseBusiness<RegionalFilialDTO>
    {
        private readonly RegionalFilialRepositorio _regionalFilialRepositorio;

        public RegionalFilialBusiness()
        {
            _regionalFilialRepositorio = new RegionalFilialRepositorio();
        }

        /// <summary>
        /// Passes the caller's Context with the regional and filial ids. Which active links get
        /// deactivated is decided by the repository.
        /// </summary>
        public Retorno DesativarRegionalFilialAtivas(Context contexto, int idRegional, int idFilial)
        {
            Retorno retorno = new Retorno();
            try
            {
                _regionalFilialRepositorio.DesativarRegionalFilialAtivas(contexto, idRegional, idFilial);
                retorno.Mensagem = "O Regional foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Regional!";
            }
            return retorno;
        }

        /// <summary>
        /// Toggles one link by its own id, with no Context passed. The repository decides the
        /// resulting state.
        /// </summary>
        public Retorno AtivarDesativarRegionalFilial(int idRegionalFilial)
        {
            Retorno retorno = new Retorno();
            try
            {
                _regionalFilialRepositorio.AtivarDesativarRegionalFilial(idRegionalFilial);
                retorno.Mensagem = "O Regional foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Regional!";
            }
            return retorno;
        }

        /// <summary>
        /// On success Data holds the new link's Id. A null from Save gives a fixed message, while
        /// an exception supplies its own text.
        /// </summary>
        public Retorno<int> InsertRegionalFilialCadastro(Context context, RegionalFilialDTO RegionalFilial)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var RegionalFilialSalvo = _regionalFilialRepositorio.Save(context, InsertEntidadeRegionalFilial(RegionalFilial));

                if (RegionalFilialSalvo != null)
                    retorno.Data = RegionalFilialSalvo.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Regional";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        /// <summary>
        /// Only IdRegional and IdFilial come from the DTO. The link starts active, dated with the
        /// local clock time, and with DataAtualizacao null.
        /// </summary>
        private WellaNix.Global.RegionalFilial InsertEntidadeRegionalFilial(RegionalFilialDTO RegionalFilial)
        {
            var Regional = new WellaNix.Global.RegionalFilial
            {
                IdRegional = RegionalFilial.IdRegional,
                IdFilial = RegionalFilial.IdFilial,
            };

            Regional.Ativo = true;
            Regional.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            Regional.DataAtualizacao = null;

            return Regional;
        }
    }
}

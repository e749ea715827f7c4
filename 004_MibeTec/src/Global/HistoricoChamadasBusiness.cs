/*
 * Records one call-history entry. InsertHistoricoChamadas turns the DTO into an active entity
 * through InsertEntidade, saves it with the caller's Context and returns a text key built from the
 * saved ids. A null save and an exception both set Sucesso to false with the same message and are
 * not logged.
 */
using System;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Base;
using BelreVik.Global;
using SydeRo;
using System.Globalization;

namespace MibeTec.Global
{
    public class HistoricoChamadasBusiness : BaseBusiness<HistoricoChamadasDTO>
    {
        private readonly HistoricoChamadasRepositorio _HistoricoChamadasRepositorio;
        public HistoricoChamadasBusiness()
        {
            _HistoricoChamadasRepositorio = new HistoricoChamadasRepositorio();
        }

        public Retorno<string> InsertHistoricoChamadas(Context context, HistoricoChamadasDTO HistoricoChamadas)
        {
            var retorno = new Retorno<string>();
            try
            {
                var HistoricoChamadasSalvo = _HistoricoChamadasRepositorio.Save(context, InsertEntidade(HistoricoChamadas));
                if (HistoricoChamadasSalvo != null)
                {
                    // The key is the two ids written one after the other, so Id 15 with IdUsuario
                    // 7 gives "157".
                    retorno.Data = HistoricoChamadasSalvo.Id.ToString() + HistoricoChamadasSalvo.IdUsuario.ToString();
                    retorno.Sucesso = true;
                    retorno.Mensagem = "HistoricoChamadas salvo com sucesso.";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar HistoricoChamadas";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar HistoricoChamadas";
            }

            return retorno;
        }

        private HistoricoChamadas InsertEntidade(HistoricoChamadasDTO historicoChamadas)
        {

            // Data goes through the pt-br date format, so when it arrives as text, 03/04 reads as
            // day 3 of month 4. GUID is copied from the DTO as given.
            var entidade = new HistoricoChamadas()
            {

                IdUsuario = historicoChamadas.IdUsuario,
                Contato = historicoChamadas.Contato,
                Numero = historicoChamadas.Numero,
                Tipo = historicoChamadas.Tipo,
                Data = Convert.ToDateTime(historicoChamadas.Data, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                Duracao = historicoChamadas.Duracao,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                GUID = historicoChamadas.GUID
            };

            return entidade;
        }
    }
}

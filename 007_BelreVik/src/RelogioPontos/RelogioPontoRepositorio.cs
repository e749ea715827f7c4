/*
 * Loads time-clock punches for one company and user, then reshapes the flat rows into grouped
 * results. SelectRelogioPonto fills ListaParametros, runs the named command, maps the rows to
 * BatidaRelogioPontoDTO and hands the list to PreencherDTO, which builds the nested shape that
 * callers receive.
 */
using System.Collections.Generic;
using System.Linq;
using QualeMex.RelogioPontos;
using WellaNix.RelogioPontos;
using ZenraVel.Funcoes;
using BelreVik.Base;


namespace BelreVik.RelogioPontos
{
    public class RelogioPontoRepositorio : BaseRepositorio<RelogioPonto>
    {
        public List<BatidaRelogioPontoDTO> SelectRelogioPonto(int idEmpresa, int idUsuario)
        {

            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", idUsuario));

            List<BatidaRelogioPontoDTO> lista = Geral.ToList<BatidaRelogioPontoDTO>(ExecuteDataTable("SelectRelogioPonto", ListaParametros));

            lista = PreencherDTO(lista);

            return lista;
        }


        public List<BatidaRelogioPontoDTO> PreencherDTO(List<BatidaRelogioPontoDTO> batidaPonto)
        {

            List<BatidaRelogioPontoDTO> retorno = new List<BatidaRelogioPontoDTO>();

            // The anonymous projection gives Distinct value equality over all seven fields, so
            // rows collapse only when type, id, position, name, date, time and Listar all match.
            // Only rows with TipoPosicao 1 take part.
            var retornoAppPonto = batidaPonto.Select(s => new
            {
                s.TipoBatidaPonto,
                s.IdTipoBatidaPonto,
                s.TipoPosicao,
                s.Nome,
                s.DataPonto,
                s.Hora,
                s.Listar

            }).Where(w => w.TipoPosicao == 1).Distinct().ToList();



            foreach (var item in retornoAppPonto)
            {

                BatidaRelogioPontoDTO retornoApp = new BatidaRelogioPontoDTO();
                List<RetornoRelogioPontoAppDTO> listaPonto = new List<RetornoRelogioPontoAppDTO>();

                retornoApp.TipoBatidaPonto = item.TipoBatidaPonto;
                retornoApp.IdTipoBatidaPonto = item.IdTipoBatidaPonto;

                // Builds the inner list from the input rows whose Listar equals 1, copying name,
                // date, time and punch type into a new RetornoRelogioPontoAppDTO for each one.
                foreach (var lista in batidaPonto.Where(w => w.Listar == 1))
                {
                    RetornoRelogioPontoAppDTO ponto = new RetornoRelogioPontoAppDTO();
                    ponto.Nome = lista.Nome;
                    ponto.DataPonto = lista.DataPonto;
                    ponto.Hora = lista.Hora;
                    ponto.TipoBatidaPonto = lista.TipoBatidaPonto;
                    ponto.IdTipoBatidaPonto = lista.IdTipoBatidaPonto;
                    listaPonto.Add(ponto);

                }

                retornoApp.ListaRetornoRelogioPontoApp = listaPonto.ToList();
                retorno.Add(retornoApp);
            }

            // An empty input, or one without any TipoPosicao 1 row, yields an empty list.
            return retorno;
        }

    }
}

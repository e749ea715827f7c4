/*
 * Returns the campaigns for a company as a Retorno list, passing the company, the student id, the
 * Aluno flag and a campaign path straight to the repository. A failure is not logged. It yields
 * Sucesso false and the "txtOcorreuErro" text, translated for user 0 and the given company.
 */
using MibeTec.Base;
using System;
using System.Collections.Generic;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Sports;
using BelreVik.Global;

namespace MibeTec.Sports
{
    public class CampanhaSportsBusiness : BaseBusiness<CampanhaSportsDTO>
    {
        private readonly CampanhaSportsRepositorio _campanhaSportsRepositorio;

        public CampanhaSportsBusiness()
        {
            _campanhaSportsRepositorio = new CampanhaSportsRepositorio();
        }

        public Retorno<List<CampanhaSportsDTO>> SelectCampanhaApp(int IdEmpresa, int IdAluno, bool Aluno, string CaminhoCampanha)
        {
            Retorno<List<CampanhaSportsDTO>> retorno = new Retorno<List<CampanhaSportsDTO>>();
            try
            {
                retorno.Data = _campanhaSportsRepositorio.SelectCampanhaApp(IdEmpresa, IdAluno, Aluno, CaminhoCampanha);
            }
            catch(Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
    }
}

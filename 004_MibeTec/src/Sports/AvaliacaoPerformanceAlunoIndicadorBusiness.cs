/*
 * Stores one indicator value within a student's performance evaluation, and skips the insert when
 * the context the caller passes in already holds a row with the same GUID. The public insert
 * checks the GUID, then maps the DTO through InsertEntidade into an active entity with Valor
 * copied as given. It saves that entity with the repository and wraps either the new Id or a
 * translated message in a Retorno.
 */
using MibeTec.Erros;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class AvaliacaoPerformanceAlunoIndicadorBusiness : Base.BaseBusiness<AvaliacaoPerformanceAlunoIndicadorDTO>
    {
        private readonly AvaliacaoPerformanceAlunoIndicadorRepositorio _avaliacaoPerformanceAlunoIndicadorRepositorio;

        public AvaliacaoPerformanceAlunoIndicadorBusiness()
        {
            _avaliacaoPerformanceAlunoIndicadorRepositorio = new AvaliacaoPerformanceAlunoIndicadorRepositorio();
        }

        public Retorno<int> InsertAvaliacaoPerformanceAlunoIndicador(SydeRo.Context context, AvaliacaoPerformanceAlunoIndicadorDTO AvaliacaoPerformanceAlunoIndicador)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // A duplicate GUID succeeds without saving. Data stays unset and the message is
                // the same as for a real insert, so only Data tells the two cases apart.
                var existe = context.AvaliacaoPerformanceAlunoIndicadors.FirstOrDefault(f => f.GUID == AvaliacaoPerformanceAlunoIndicador.GUID);
                if (existe != null)
                {
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
                else
                {
                    // The repository receives the caller's context. This method neither creates
                    // nor disposes it, so the caller controls its lifetime.
                    var id = _avaliacaoPerformanceAlunoIndicadorRepositorio.Save(context, InsertEntidade(AvaliacaoPerformanceAlunoIndicador)).Id;
                    retorno.Data = id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }

                
            }
            catch (Exception)
            {
                // Failures are swallowed without logging and reported only through Sucesso false
                // and the generic error term.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }

        public AvaliacaoPerformanceAlunoIndicador InsertEntidade(AvaliacaoPerformanceAlunoIndicadorDTO AvaliacaoPerformanceAlunoIndicador)
        {
            // The row always starts active, and DataInclusao is the unchanged local DateTime.Now,
            // because the culture's format provider has no effect on a value that is already a
            // DateTime.
            return new AvaliacaoPerformanceAlunoIndicador()
            {
                IdAvaliacaoPerformanceAluno = AvaliacaoPerformanceAlunoIndicador.IdAvaliacaoPerformanceAluno,
                IdIndicadorPerformance = AvaliacaoPerformanceAlunoIndicador.IdIndicadorPerformance,
                Valor = AvaliacaoPerformanceAlunoIndicador.Valor,
                GUID= AvaliacaoPerformanceAlunoIndicador.GUID,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }
    }
}

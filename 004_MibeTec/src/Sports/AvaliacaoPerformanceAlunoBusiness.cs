/*
 * Records a student's link to a performance evaluation, but inserts it only when the caller's
 * context holds no row with the same GUID. InsertAvaliacaoPerformanceAluno checks the GUID, builds
 * the entity with InsertEntidade, saves it through the repository and returns the new Id inside a
 * Retorno.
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
    public class AvaliacaoPerformanceAlunoBusiness : Base.BaseBusiness<AvaliacaoPerformanceAlunoDTO>
    {
        /// <summary>
        /// Created once in the constructor and reused by every insert on this instance.
        /// </summary>
        private readonly AvaliacaoPerformanceAlunoRepositorio _avaliacaoPerformanceAlunoRepositorio;

        public AvaliacaoPerformanceAlunoBusiness()
        {
            _avaliacaoPerformanceAlunoRepositorio = new AvaliacaoPerformanceAlunoRepositorio();
        }

        public Retorno<int> InsertAvaliacaoPerformanceAluno(SydeRo.Context context, AvaliacaoPerformanceAlunoDTO AvaliacaoPerformanceAluno)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // A GUID match makes the call idempotent. A repeated submission reports success
                // with the same message but leaves Data unset, so callers cannot rely on Data
                // holding the existing row's Id.
                var existe = context.AvaliacaoPerformanceAlunos.FirstOrDefault(f => f.GUID == AvaliacaoPerformanceAluno.GUID);
                if (existe != null)
                {
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
                else
                {
                    var id = _avaliacaoPerformanceAlunoRepositorio.Save(context, InsertEntidade(AvaliacaoPerformanceAluno)).Id;
                    retorno.Data = id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
            }
            catch (Exception)
            {
                // The exception is not recorded here. The caller sees only Sucesso false and the
                // generic error term, which is looked up with zero user and company ids.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }

        public AvaliacaoPerformanceAluno InsertEntidade(AvaliacaoPerformanceAlunoDTO AvaliacaoPerformanceAluno)
        {
            // New rows always start active. Passing DateTime.Now through Convert.ToDateTime with a
            // format provider returns the value unchanged, so DataInclusao is the server's local
            // time.
            return new AvaliacaoPerformanceAluno()
            {
                IdAvaliacaoPerformance = AvaliacaoPerformanceAluno.IdAvaliacaoPerformance,
                IdAluno = AvaliacaoPerformanceAluno.IdAluno,
                GUID= AvaliacaoPerformanceAluno.GUID,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }
    }
}

/*
 * Records one student's attendance mark within a roll call, keyed by a GUID. If a row with that
 * GUID already exists, its Presente and Ausente flags and its update time are overwritten through
 * the passed context. Otherwise a new active row built by InsertEntidade is saved through the
 * repository. Results and failures come back as a Retorno with a translated message rather than as
 * exceptions.
 */
using System;
using SydeRo;
using QualeMex.Sports;
using BelreVik.Global;
using BelreVik.Sports;
using System.Linq;
using System.Globalization;
using MibeTec.Erros;
using MibeTec.Base;
using ZenraVel.Retornos;
using WellaNix.Sports;

namespace MibeTec.Sports
{
    public class ChamadaAlunoBusiness : BaseBusiness<ChamadaAlunoDTO>
    {
        private readonly ChamadaAlunoRepositorio _chamadaAlunoRepositorio;

        public ChamadaAlunoBusiness()
        {
            _chamadaAlunoRepositorio = new ChamadaAlunoRepositorio();
        }

        public Retorno<int> InsertUpdateChamadaAluno(Context context, ChamadaAlunoDTO ChamadaAluno)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // The GUID, not the Id, identifies the row, so sending the same mark again updates
                // it instead of adding a duplicate; only the insert branch fills retorno.Data with
                // an Id.
                var ExisteChamadaAluno = context.ChamadaAlunos.FirstOrDefault(f => f.GUID == ChamadaAluno.GUID);
                if(ExisteChamadaAluno != null)
                {
                    ExisteChamadaAluno.Presente = ChamadaAluno.Presente;
                    ExisteChamadaAluno.Ausente = ChamadaAluno.Ausente;
                    ExisteChamadaAluno.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    context.SaveChanges();
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
                else
                {
                    var Entidade = _chamadaAlunoRepositorio.Save(InsertEntidade(ChamadaAluno));
                    retorno.Data = Entidade.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes Sucesso false with the generic error term; nothing is
                // logged here.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }
        /// <summary>
        /// Maps the DTO to a new entity marked active and stamped with the current local time; the
        /// id fields are copied as given, so the caller must set IdChamada before this runs.
        /// </summary>
        public ChamadaAluno InsertEntidade(ChamadaAlunoDTO ChamadaAluno)
        {
            return new ChamadaAluno()
            {
                IdChamada = ChamadaAluno.IdChamada,
                IdAluno = ChamadaAluno.IdAluno,
                Presente = ChamadaAluno.Presente,
                Ausente = ChamadaAluno.Ausente,
                GUID = ChamadaAluno.GUID,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }
    }
}

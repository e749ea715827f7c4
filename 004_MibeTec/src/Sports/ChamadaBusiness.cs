/*
 * Business layer for roll calls: the read methods wrap ChamadaRepositorio queries, and
 * InsertUpdateChamada creates a roll-call header inside a caller's context. Every public method
 * catches exceptions and turns them into a Retorno with Sucesso false and a message looked up by
 * term key through DicionarioRepositorio. The read methods also log the exception with
 * ErroBusiness under the user id. In the read methods, IdUsuario and IdEmpresa only serve logging
 * and message translation, while the filters go straight to the repository. ProcessoChamada calls
 * InsertUpdateChamada and uses the returned id to attach the per-student marks.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Global;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class ChamadaBusiness : BaseBusiness<ChamadaDTO>
    {
        private readonly ChamadaRepositorio _chamadaRepositorio;

        public ChamadaBusiness()
        {
            _chamadaRepositorio = new ChamadaRepositorio();
        }

        /// <summary>
        /// Returns the roll call for a check GUID and agenda entry as a single DTO; IdUsuario is
        /// not passed to the query.
        /// </summary>
        public Retorno<ChamadaDTO> SelectChamadaApp(string GUIDCheckFuncionalidade, int IdUsuario, int IdAgendaSports)
        {
            Retorno<ChamadaDTO> retorno = new Retorno<ChamadaDTO>();
            try
            {
                retorno.Data = _chamadaRepositorio.SelectChamadaApp(GUIDCheckFuncionalidade, IdAgendaSports);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, 0, "txtOcorreuErro");
            }
            return retorno;
        }
        /// <summary>
        /// Finds the roll call by its GUID. If one exists, its Id is returned with success and
        /// nothing is changed, so a repeated submission yields the same header. Otherwise the check
        /// record matching GUIDCheckFuncionalidade supplies IdCheckFuncionalidade before the entity
        /// is built and saved.
        /// </summary>
        public Retorno<int> InsertUpdateChamada(Context context, ChamadaDTO chamada)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var ExisteChamada = context.Chamadas.FirstOrDefault(f => f.GUID == chamada.GUID);
                if (ExisteChamada == null)
                {
                    var CheckFuncionalidade = context.CheckFuncionalidades.FirstOrDefault(f => f.GUID == chamada.GUIDCheckFuncionalidade);
                    // An Id of 0 or less stops the insert and reports the generic error term.
                    if(CheckFuncionalidade.Id > 0)
                    {
                        // Written back into the DTO so that InsertEntidade can copy it into the
                        // entity.
                        chamada.IdCheckFuncionalidade = CheckFuncionalidade.Id;
                        var Entidade = _chamadaRepositorio.Save(InsertEntidade(chamada));
                        retorno.Data = Entidade.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(chamada.IdUsuario, 0, "txtRegistroCadastrado");
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(chamada.IdUsuario, 0, "txtOcorreuErro");
                    }
                }
                else
                {
                    retorno.Data = ExisteChamada.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(chamada.IdUsuario, 0, "txtRegistroCadastrado");
                }
            }
            catch (Exception)
            {
                // Unlike the read methods, this catch does not log the exception.
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(chamada.IdUsuario, 0, "txtOcorreuErro");
            }
            return retorno;
        }
        /// <summary>
        /// Builds a new active entity. A value of 0 for IdQuadra or IdAgendaSports becomes null, so
        /// 0 means no court or agenda entry, while IdTurma is copied as is. DataInclusao receives
        /// the current local time.
        /// </summary>
        public WellaNix.Sports.Chamada InsertEntidade(ChamadaDTO Chamada)
        {
            return new WellaNix.Sports.Chamada()
            {
                IdCheckFuncionalidade = Chamada.IdCheckFuncionalidade,
                IdDiretoria = Chamada.IdDiretoria,
                IdRegional = Chamada.IdRegional,
                IdFilial = Chamada.IdFilial,
                IdUsuario = Chamada.IdUsuario,
                IdTurma = Chamada.IdTurma,
                IdQuadra = Chamada.IdQuadra == 0 ? (int?)null : Chamada.IdQuadra,
                IdAgendaSports = Chamada.IdAgendaSports == 0 ? (int?)null : Chamada.IdAgendaSports,
                DataEnvio = Convert.ToDateTime(Chamada.DataEnvio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataRealizacao = Convert.ToDateTime(Chamada.DataRealizacao, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                GUID = Chamada.GUID,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }
        /// <summary>
        /// Reads one roll call by id as a DataSet; IdEmpresa only selects the language of the error
        /// message.
        /// </summary>
        public Retorno<DataSet> SelectChamadaPorId(int IdEmpresa, int IdUsuario, int IdChamada)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _chamadaRepositorio.SelectChamadaPorId(IdChamada);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
        /// <summary>
        /// Report of roll calls filtered by company, by the school, employee, class and court id
        /// arrays, and by the date range. The arrays and dates are passed to the repository
        /// unchanged, so the repository decides how empty or null arrays filter.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioChamada(int IdEmpresa, int IdUsuario, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _chamadaRepositorio.SelectRelatorioChamada(IdEmpresa, IdEscola, IdFuncionario, IdTurma, IdQuadra, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
        /// <summary>
        /// Per-student detail of one roll call for the report view.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioChamadaAluno(int IdEmpresa, int IdUsuario, int IdChamada)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _chamadaRepositorio.SelectRelatorioChamadaAluno(IdChamada);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
        /// <summary>
        /// Takes the same filters as SelectRelatorioChamada and feeds them to the repository's
        /// export query.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioChamadaExportar(int IdEmpresa, int IdUsuario, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _chamadaRepositorio.SelectRelatorioChamadaExportar(IdEmpresa, IdEscola, IdFuncionario, IdTurma, IdQuadra, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
        /// <summary>
        /// Export of the per-student marks under the same filters as the roll-call report.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioChamadaAlunoExportar(int IdEmpresa, int IdUsuario, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _chamadaRepositorio.SelectRelatorioChamadaAlunoExportar(IdEmpresa, IdEscola, IdFuncionario, IdTurma, IdQuadra, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
        /// <summary>
        /// Returns the roll-call history of one student within a company as a typed list rather
        /// than a DataSet.
        /// </summary>
        public Retorno<List<ChamadaPorAlunoDTO>> SelectChamadaPorAluno(int IdEmpresa, int IdUsuario, int IdAluno)
        {
            Retorno<List<ChamadaPorAlunoDTO>> retorno = new Retorno<List<ChamadaPorAlunoDTO>>();
            try
            {
                retorno.Data = _chamadaRepositorio.SelectChamadaPorAluno(IdEmpresa, IdAluno);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
    }
}

/*
 * Reads and writes student–class enrolments, wrapping each result in a Retorno whose Sucesso and
 * Mensagem report failure. The select methods fetch entities from the repository and map them to
 * DTOs with AutoMapper. The general query is the exception: its repository result is returned as
 * is. Exceptions in the selects are recorded through ErroBusiness under the caller's user Id.
 * InsertAlunoTurma first looks in its own Context for an active enrolment of the same student in
 * the same class, and saves a new one only when none exists. Messages are translated with user and
 * company 0.
 */
using AutoMapper;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Base;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class AlunoTurmaBusiness : MibeTec.Base.BaseBusiness<BaseDTO>
    {
        readonly AlunoTurmaRepositorio _alunoTurmaRepositorio;

        public AlunoTurmaBusiness()
        {
            _alunoTurmaRepositorio = new AlunoTurmaRepositorio();
        }

        public Retorno<List<AlunoTurmaDTO>> SelectAlunoTurmaPorTurma(int IdUsuario, int IdTurma)
        {
            Retorno<List<AlunoTurmaDTO>> retorno = new Retorno<List<AlunoTurmaDTO>>();
            try
            {
                List<AlunoTurma> Entidades = _alunoTurmaRepositorio.SelectAlunoTurmaPorTurma(IdTurma);
                // DynamicMap copies properties that match by name, so a DTO property with no
                // entity counterpart stays at its default.
                retorno.Data = Mapper.DynamicMap<List<AlunoTurmaDTO>>(Entidades);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<AlunoTurmaGeralDTO>> SelectAlunoTurmaPorTurmaGeral(int IdUsuario, int IdTurma, int IdEmpresa, int IdCliente)
        {
            Retorno<List<AlunoTurmaGeralDTO>> retorno = new Retorno<List<AlunoTurmaGeralDTO>>();
            try
            {
                // There is no mapping step here because the repository already returns
                // AlunoTurmaGeralDTO items, selected by class, company and client.
                retorno.Data = _alunoTurmaRepositorio.SelectAlunoTurmaPorTurmaGeral(IdTurma, IdEmpresa, IdCliente);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno<List<AlunoTurmaDTO>> SelectAlunoTurmaPorAluno(int Id, int IdUsuario)
        {
            Retorno<List<AlunoTurmaDTO>> retorno = new Retorno<List<AlunoTurmaDTO>>();
            try
            {
                // IdUsuario is handed to the repository too, not only used for the error log.
                List<AlunoTurma> Entidades = _alunoTurmaRepositorio.SelectAlunoTurmaPorAluno(Id, IdUsuario);
                retorno.Data = Mapper.DynamicMap<List<AlunoTurmaDTO>>(Entidades);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }

        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();
            try
            {

                // The state change happens inside the repository. On success the message reuses
                // the registered-record text, and errors are logged with a null user Id.
                _alunoTurmaRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;

        }

        public Retorno InsertAlunoTurma(AlunoTurmaDTO AlunoTurma)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    // Only active rows count here, so an inactive enrolment of the same student
                    // and class does not block a new insert, which then adds another row.
                    var entidade = context.AlunoTurmas.Where(f => f.IdTurma == AlunoTurma.IdTurma && f.IdAluno == AlunoTurma.IdAluno && f.Ativo).FirstOrDefault();
                    if (entidade != null)
                    {
                        // A duplicate is reported with Sucesso true and no Data, so a caller that
                        // checks only Sucesso sees it as done; the message is the only signal.
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroDuplicado");
                        return retorno;
                    }

                    // The save goes through the repository, not through the Context opened above,
                    // which serves only the duplicate lookup.
                    AlunoTurma alunoTurmaSalva = _alunoTurmaRepositorio.Save(InsertEntidade(AlunoTurma));
                    retorno.Data = alunoTurmaSalva.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
            return retorno;
        }


        private AlunoTurma InsertEntidade(AlunoTurmaDTO AlunoTurma)
        {
            AlunoTurma AlunoTurmaEntidade = new AlunoTurma
            {
                IdAluno = AlunoTurma.IdAluno,
                IdTurma = AlunoTurma.IdTurma,
            };
            AlunoTurmaEntidade.Ativo = true;
            // The culture argument leaves DateTime.Now unchanged, so the server's local time is
            // stored.
            AlunoTurmaEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);


            return AlunoTurmaEntidade;
        }

        /// <summary>
        /// Leaves the seat check for this class and student entirely to the repository.
        /// </summary>
        private bool ValidaVagasDisponiveis(int IdTurma, int IdAluno)
        {
            return _alunoTurmaRepositorio.ExisteVagaDisponivelTurma(IdTurma, IdAluno);
        }

    }
}

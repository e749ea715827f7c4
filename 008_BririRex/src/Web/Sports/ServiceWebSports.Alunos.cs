/*
 * Routes service calls for CategoriaTurma, Quadra, Aluno, ResponsavelAluno, Documento and
 * GradeAula records to a business class or a Processo object, then repackages the Retorno it gets
 * back. Every method builds its own new Retorno, calls one collaborator inside a try, and copies
 * fields from that result depending on whether its Sucesso is true. An exception thrown inside the
 * try becomes Sucesso false plus a message looked up through DicionarioRepositorio under the
 * "txtOcorreuErro" key, so the caller gets a result object instead of the exception. No state is
 * shared between methods, and no call order is required. Reads go to the business classes
 * directly. Writes for Quadra, Aluno, responsavel and documents go through a Processo object's
 * Processar method, while the CategoriaTurma write goes straight to its business class.
 */
using MibeTec.Sports;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Data;

namespace BririRex.Web.Sports
{
    public partial class ServiceWebSports : IServiceWebSports
    {
        #region CategoriaTurma

        /// <summary>
        /// Writes a CategoriaTurma by calling CategoriaTurmaBusiness directly rather than through a
        /// Processo object. On success it copies Data, Sucesso and Mensagem from the business
        /// result. On failure it copies only Sucesso and Mensagem.
        /// </summary>
        public Retorno InsertUpdateCategoriaTurma(CategoriaTurmaDTO CategoriaTurma)
        {
            // A fresh result is built for each call, so nothing carries over between requests. Any
            // field not assigned below keeps whatever a new Retorno starts with.
            Retorno retorno = new Retorno();

            //Chamando o método para inserir na base de dados
            try
            {
                // The business object is created for this call only and then dropped. Anything it
                // throws lands in the catch below and never reaches the caller.
                Retorno ret = new CategoriaTurmaBusiness().InsertUpdateCategoriaTurma(CategoriaTurma);
                // The branch decides which fields cross over. Both branches forward Sucesso and
                // Mensagem, and only the success branch also forwards Data.
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    // Data is not copied on failure. Example: if the business result is Sucesso
                    // false, Mensagem M and Data D, the caller receives false and M, and Data
                    // stays at its initial value instead of D.
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }                
            }
            catch (Exception ex)
            {
                // The exception itself is not passed on. The caller sees only Sucesso false and
                // the looked-up message, so the cause of the failure does not appear in the
                // returned result.
                retorno.Sucesso = false;
                // The read methods pass their own IdUsuario and IdEmpresa to this lookup. This
                // method has no user id parameter, so it passes 0 together with the DTO's
                // IdEmpresa. The lookup runs inside the catch, outside the try, so an exception
                // raised by it propagates to the caller.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, CategoriaTurma.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #endregion CategoriaTurma

        #region Quadra

        /// <summary>
        /// Lists Quadra records for a company, filtered by CampoBusca and a single IdCliente. All
        /// four arguments go to QuadraBusiness.SelectQuadra in the same order they arrive.
        /// </summary>
        public Retorno<List<QuadraDTO>> SelectQuadra(int IdUsuario, int IdEmpresa, string CampoBusca, int IdCliente)
        {
            Retorno<List<QuadraDTO>> retorno = new Retorno<List<QuadraDTO>>();

            try
            {
                // The query and any filtering happen entirely in QuadraBusiness; this wrapper adds
                // no checks on CampoBusca or IdCliente.
                Retorno<List<QuadraDTO>> ret = new QuadraBusiness().SelectQuadra(IdUsuario, IdEmpresa, CampoBusca, IdCliente);
                if (ret.Sucesso)
                {
                    // On success only Data is copied, and Sucesso and Mensagem keep the values the
                    // new Retorno was created with. Every Select method in this document follows
                    // the same rule. Example: a business result of Sucesso true, Mensagem M and
                    // list L reaches the caller as L with the initial Sucesso and Mensagem.
                    retorno.Data = ret.Data;
                }
                else
                {
                    // Failure messages from the business layer are forwarded as they are; only the
                    // catch path looks up its own text.
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Here the method's own IdUsuario and IdEmpresa are handed to the term lookup
                // together with the key, instead of the 0 used by some of the write methods.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Fetches one Quadra by Id, scoped by IdUsuario and IdEmpresa as QuadraBusiness applies
        /// them. What an unknown Id produces is decided there, and whatever Data comes back is
        /// forwarded.
        /// </summary>
        public Retorno<QuadraDTO> SelectQuadraPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<QuadraDTO> retorno = new Retorno<QuadraDTO>();

            try
            {
                Retorno<QuadraDTO> ret = new QuadraBusiness().SelectQuadraPorId(Id, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// The parameter order here is IdEmpresa then IdUsuario, the reverse of SelectQuadra.
        /// Example: a call with (5, 12) reaches QuadraBusiness as (5, 12), but the error lookup
        /// below receives (12, 5) because it takes the user id first.
        /// </summary>
        public Retorno<List<QuadraDTO>> SelectQuadraPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<QuadraDTO>> retorno = new Retorno<List<QuadraDTO>>();

            try
            {
                Retorno<List<QuadraDTO>> ret = new QuadraBusiness().SelectQuadraPorEmpresa(IdEmpresa, IdUsuario);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// IdCliente is an array here, and the same array reference is handed to the business
        /// layer. How a null or empty array is treated is up to QuadraBusiness.
        /// </summary>
        public Retorno<List<QuadraDTO>> SelectQuadraPorClienteEmpresa(int IdEmpresa, int IdUsuario, int[] IdCliente)
        {
            Retorno<List<QuadraDTO>> retorno = new Retorno<List<QuadraDTO>>();

            try
            {
                Retorno<List<QuadraDTO>> ret = new QuadraBusiness().SelectQuadraPorClienteEmpresa(IdEmpresa, IdUsuario, IdCliente);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Lists Quadra records tied to one IdTurma within a company. Like SelectQuadraPorEmpresa,
        /// it takes IdEmpresa before IdUsuario.
        /// </summary>
        public Retorno<List<QuadraDTO>> SelectQuadraPorTurmaEmpresa(int IdEmpresa, int IdUsuario, int IdTurma)
        {
            Retorno<List<QuadraDTO>> retorno = new Retorno<List<QuadraDTO>>();

            try
            {
                Retorno<List<QuadraDTO>> ret = new QuadraBusiness().SelectQuadraPorTurmaEmpresa(IdEmpresa, IdUsuario, IdTurma);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Calls QuadraBusiness.AtivarDesativar for one Quadra Id. The state the record ends in is
        /// decided by that class, not here.
        /// </summary>
        public Retorno AtivarDesativarQuadra(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno ret = new QuadraBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    // On success Data and Mensagem are copied but Sucesso is not, so the business
                    // message reaches the caller while Sucesso keeps the new Retorno's initial
                    // value. Every AtivarDesativar wrapper in this document does the same.
                    retorno.Data = ret.Data;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Writes a Quadra through ProcessoInsertUpdateQuadra. That object receives the DTO in its
        /// constructor and does the work in Processar, and one object is used per call.
        /// </summary>
        public Retorno InsertUpdateQuadra(QuadraDTO Quadra)
        {
            Retorno retorno = new Retorno();

            //Chamando o método para inserir na base de dados
            try
            {
                // The DTO is handed over before Processar runs. That order is required, because
                // Processar takes no arguments and works from what the constructor received.
                ProcessoInsertUpdateQuadra trabalho = new ProcessoInsertUpdateQuadra(Quadra);
                Retorno ret = trabalho.Processar();
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The company for the error lookup comes from Quadra.IdEmpresa, with 0 as the user
                // id, because this method receives no separate ids.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Quadra.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #endregion Quadra

        #region Aluno

        /// <summary>
        /// Searches Aluno records with CampoBusca, a set of int array filters and
        /// SituacaoFinanceira. All of them are passed to AlunoBusiness.SelectAluno unchanged and in
        /// the same order, so adding a filter means changing this signature and the business call
        /// together.
        /// </summary>
        public Retorno<List<AlunoDTO>> SelectAluno(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante, int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente, int[] IdCategoriaProduto, string SituacaoFinanceira)
        {
            Retorno<List<AlunoDTO>> retorno = new Retorno<List<AlunoDTO>>();

            try
            {
                // The arrays are passed by reference without copying or checking; an empty or null
                // filter means whatever AlunoBusiness makes of it.
                Retorno<List<AlunoDTO>> ret = new AlunoBusiness().SelectAluno(IdUsuario, IdEmpresa, CampoBusca, IdSexo, IdPeDominante, IdColegio, IdTamanhoUniforme, IdClubePreferencia, IdTipoAluno, Ativo, IdCliente, IdCategoriaProduto, SituacaoFinanceira);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Takes the same filters as SelectAluno but returns a DataSet from
        /// AlunoBusiness.SelectAlunoExtrair instead of a list of AlunoDTO. The DataSet is forwarded
        /// without reshaping.
        /// </summary>
        public Retorno<DataSet> SelectAlunoExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante, int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente, int[] IdCategoriaProduto, string SituacaoFinanceira)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> ret = new AlunoBusiness().SelectAlunoExtrair(IdUsuario, IdEmpresa, CampoBusca, IdSexo, IdPeDominante, IdColegio, IdTamanhoUniforme, IdClubePreferencia, IdTipoAluno, Ativo, IdCliente, IdCategoriaProduto, SituacaoFinanceira);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Takes the SelectAluno filters minus IdCategoriaProduto and SituacaoFinanceira, and
        /// returns a DataSet from AlunoBusiness.SelectResponsavelAlunoExtrair.
        /// </summary>
        public Retorno<DataSet> SelectResponsavelAlunoExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante, int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // The eleven arguments must stay in the order the business method expects. Several
                // of them are int arrays with no names at the call site, so a swap between them
                // would still compile.
                Retorno<DataSet> ret = new AlunoBusiness().SelectResponsavelAlunoExtrair(IdUsuario, IdEmpresa, CampoBusca, IdSexo, IdPeDominante, IdColegio, IdTamanhoUniforme, IdClubePreferencia, IdTipoAluno, Ativo, IdCliente);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Returns a single string from AlunoBusiness for one company and IdCliente. The string is
        /// built by the business layer and forwarded without parsing.
        /// </summary>
        public Retorno<string> SelectAlunoAutoComplete(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            Retorno<string> retorno = new Retorno<string>();

            try
            {
                Retorno<string> ret = new AlunoBusiness().SelectAlunoAutoComplete(IdUsuario, IdEmpresa, IdCliente);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Returns an AlunoCadastroDTO for one Id. That is a different type from the AlunoDTO
        /// returned by the list and CPF queries.
        /// </summary>
        public Retorno<AlunoCadastroDTO> SelectAlunoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<AlunoCadastroDTO> retorno = new Retorno<AlunoCadastroDTO>();

            try
            {
                Retorno<AlunoCadastroDTO> ret = new AlunoBusiness().SelectAlunoPorId(Id, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Looks up an AlunoDTO by the CPF string exactly as received. Any formatting or validation
        /// of the CPF is left to AlunoBusiness.
        /// </summary>
        public Retorno<AlunoDTO> SelectAlunoPorCPF(string CPF, int IdUsuario, int IdEmpresa)
        {
            Retorno<AlunoDTO> retorno = new Retorno<AlunoDTO>();

            try
            {
                Retorno<AlunoDTO> ret = new AlunoBusiness().SelectAlunoPorCPF(CPF, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Calls AlunoBusiness.AtivarDesativar for one Aluno Id, with the same partial copy on
        /// success as AtivarDesativarQuadra.
        /// </summary>
        public Retorno AtivarDesativarAluno(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno ret = new AlunoBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Writes an AlunoCadastroDTO through ProcessoInsertUpdateAluno. It is the same cadastro
        /// type that SelectAlunoPorId returns, constructed with the DTO and run once through
        /// Processar.
        /// </summary>
        public Retorno InsertUpdateAluno(AlunoCadastroDTO Aluno)
        {
            Retorno retorno = new Retorno();

            //Chamando o método para inserir na base de dados
            try
            {
                ProcessoInsertUpdateAluno trabalho = new ProcessoInsertUpdateAluno(Aluno);
                Retorno ret = trabalho.Processar();
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Aluno.IdEmpresa supplies the company for the error lookup, with 0 as the user
                // id.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Aluno.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #endregion Aluno

        #region ResponsavelAluno
        /// <summary>
        /// Lists ResponsavelAlunoDTO records for one IdAluno through ResponsavelAlunoBusiness.
        /// </summary>
        public Retorno<List<ResponsavelAlunoDTO>> SelectResponsavelPorAluno(int IdAluno, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ResponsavelAlunoDTO>> retorno = new Retorno<List<ResponsavelAlunoDTO>>();

            try
            {
                Retorno<List<ResponsavelAlunoDTO>> ret = new ResponsavelAlunoBusiness().SelectResponsavelPorAluno(IdAluno, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Uses ResponsavelBusiness, not the ResponsavelAlunoBusiness used by the neighbouring
        /// methods. It returns a ResponsavelCadastroDTO for one Id.
        /// </summary>
        public Retorno<ResponsavelCadastroDTO> SelectResponsavelAlunoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ResponsavelCadastroDTO> retorno = new Retorno<ResponsavelCadastroDTO>();

            try
            {
                Retorno<ResponsavelCadastroDTO> ret = new ResponsavelBusiness().SelectResponsavelAlunoPorId(Id, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Calls ResponsavelAlunoBusiness.AtivarDesativar, so the Id is interpreted by that class
        /// rather than by the ResponsavelBusiness used for the read by Id.
        /// </summary>
        public Retorno AtivarDesativarResponsavelAluno(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno ret = new ResponsavelAlunoBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Writes a ResponsavelCadastroDTO through ProcessoInsertUpdateResponsavel, using the same
        /// construct-then-Processar sequence as the Aluno and Quadra writes.
        /// </summary>
        public Retorno InsertUpdateResponsavelAluno(ResponsavelCadastroDTO Responsavel)
        {
            Retorno retorno = new Retorno();

            //Chamando o método para inserir na base de dados
            try
            {
                ProcessoInsertUpdateResponsavel trabalho = new ProcessoInsertUpdateResponsavel(Responsavel);
                Retorno ret = trabalho.Processar();
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Responsavel.IdEmpresa and user 0 feed the error lookup.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Responsavel.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #endregion ResponsavelAluno

        #region Documento

        /// <summary>
        /// Lists AlunoDocumentoDTO records for one IdAluno. Documents for responsavel records come
        /// from SelectDocumentoResponsavel below, which returns a different type.
        /// </summary>
        public Retorno<List<AlunoDocumentoDTO>> SelectDocumentoAluno(int IdAluno, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<AlunoDocumentoDTO>> retorno = new Retorno<List<AlunoDocumentoDTO>>();

            try
            {
                Retorno<List<AlunoDocumentoDTO>> ret = new DocumentoBusiness().SelectDocumentoAluno(IdAluno, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Lists ResponsavelDocumentoDTO records for one IdResponsavel through the same
        /// DocumentoBusiness class used for Aluno documents.
        /// </summary>
        public Retorno<List<ResponsavelDocumentoDTO>> SelectDocumentoResponsavel(int IdResponsavel, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ResponsavelDocumentoDTO>> retorno = new Retorno<List<ResponsavelDocumentoDTO>>();

            try
            {
                Retorno<List<ResponsavelDocumentoDTO>> ret = new DocumentoBusiness().SelectDocumentoResponsavel(IdResponsavel, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// One AtivarDesativar wrapper serves both document kinds. It passes only an Id, with no
        /// flag saying which kind, and DocumentoBusiness resolves it.
        /// </summary>
        public Retorno AtivarDesativarDocumento(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno ret = new DocumentoBusiness().AtivarDesativar(Id, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Writes an Aluno document through ProcessoAlunoDocumento, constructed with the DTO and
        /// run once through Processar.
        /// </summary>
        public Retorno InsertUpdateAlunoDocumento(AlunoDocumentoDTO AlunoDocumento)
        {
            Retorno retorno = new Retorno();

            //Chamando o método para inserir na base de dados
            try
            {
                ProcessoAlunoDocumento trabalho = new ProcessoAlunoDocumento(AlunoDocumento);
                Retorno ret = trabalho.Processar();
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Both ids passed to the term lookup are 0 here, so the error text does not depend
                // on any company. The Quadra, Aluno and responsavel writes use the DTO's IdEmpresa
                // instead.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Writes a responsavel document through ProcessoResponsavelDocumento and copies the result
        /// by the same rules as the Aluno document write.
        /// </summary>
        public Retorno InsertUpdateResponsavelDocumento(ResponsavelDocumentoDTO responsavelDocumento)
        {
            Retorno retorno = new Retorno();

            //Chamando o método para inserir na base de dados
            try
            {
                ProcessoResponsavelDocumento trabalho = new ProcessoResponsavelDocumento(responsavelDocumento);
                Retorno ret = trabalho.Processar();
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // As in the Aluno document write, the error lookup uses 0 for both the user and
                // the company.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return retorno;
        }

        #endregion Documento

        #region GradeAula

        /// <summary>
        /// Returns UsuarioDTO records from GradeAulaBusiness. The type is written with its full
        /// QualeMex.Usuarios namespace because only QualeMex.Sports is imported at the top.
        /// </summary>
        public Retorno<List<QualeMex.Usuarios.UsuarioDTO>> SelectProfessorPorEmpresa(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<QualeMex.Usuarios.UsuarioDTO>> retorno = new Retorno<List<QualeMex.Usuarios.UsuarioDTO>>();

            try
            {
                Retorno<List<QualeMex.Usuarios.UsuarioDTO>> ret = new GradeAulaBusiness().SelectProfessorPorEmpresa(IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Lists GradeAulaDTO records filtered only by CampoBusca. Unlike the Quadra and Aluno
        /// searches, it takes no client or array filters.
        /// </summary>
        public Retorno<List<GradeAulaDTO>> SelectGradeAula(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<GradeAulaDTO>> retorno = new Retorno<List<GradeAulaDTO>>();

            try
            {
                Retorno<List<GradeAulaDTO>> ret = new GradeAulaBusiness().SelectGradeAula(IdUsuario, IdEmpresa, CampoBusca);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        /// <summary>
        /// Returns a GradeAulaCadastroDTO for one Id, a different type from the GradeAulaDTO rows
        /// listed by SelectGradeAula.
        /// </summary>
        public Retorno<GradeAulaCadastroDTO> SelectGradeAulaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<GradeAulaCadastroDTO> retorno = new Retorno<GradeAulaCadastroDTO>();

            try
            {
                Retorno<GradeAulaCadastroDTO> ret = new GradeAulaBusiness().SelectGradeAulaPorId(Id, IdUsuario, IdEmpresa);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        #endregion GradeAula
    }
}

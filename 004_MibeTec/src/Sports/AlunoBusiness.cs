/*
 * Handles the business rules for student records and wraps each repository call in a Retorno
 * envelope. On failure, most methods log the exception through ErroBusiness, set Sucesso to false
 * and fill Mensagem with a term translated by DicionarioRepositorio. An insert runs in a fixed
 * order: duplicate check, building the entity, saving it, generating the registration code from
 * the new Id, then linking a financial responsible. An edit copies DTO values onto the entity
 * already tracked by the caller's Context and saves it. The class also covers app login, profile
 * photo replacement (old files are deleted only inside the target folder) and password changes.
 */
using AutoMapper;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Base;
using WellaNix.Sports;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Web;

namespace MibeTec.Sports
{
    /// <summary>
    /// Methods return their outcome in Retorno rather than throwing, so callers must check Sucesso;
    /// Data keeps its default whenever the repository call does not complete.
    /// </summary>
    public class AlunoBusiness : Base.BaseBusiness<AlunoDTO>
    {
        /// <summary>
        /// One repository instance is created per business object and shared by every method;
        /// methods that receive a Context use that context for their writes instead of this
        /// repository's own.
        /// </summary>
        private readonly AlunoRepositorio _alunoRepositorio;
        public AlunoBusiness()
        {
            _alunoRepositorio = new AlunoRepositorio();
        }
        /// <summary>
        /// Forwards the company, user and image path to the repository; on any exception the error
        /// is logged under IdUsuario and Data stays null, so callers must check Sucesso before
        /// reading the list.
        /// </summary>
        public Retorno<List<AlunoAppDTO>> SelectAlunoApp(int IdEmpresa, int IdUsuario, string CaminhoImagem)
        {
            Retorno<List<AlunoAppDTO>> retorno = new Retorno<List<AlunoAppDTO>>();
            try
            {
                retorno.Data = _alunoRepositorio.SelectAlunoApp(IdEmpresa, IdUsuario, CaminhoImagem);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErroRetornarListaAlunos.ToString());
            }
            return retorno;
        }

        /// <summary>
        /// Same envelope pattern as SelectAlunoApp, but for a single record; the id, user and
        /// company are passed to the repository in that order.
        /// </summary>
        public Retorno<AlunoCadastroDTO> SelectAlunoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<AlunoCadastroDTO> retorno = new Retorno<AlunoCadastroDTO>();
            try
            {
                retorno.Data = _alunoRepositorio.SelectAlunoPorId(Id, IdUsuario, IdEmpresa);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErroRetornarAluno.ToString());
            }
            return retorno;
        }

        /// <summary>
        /// The CPF is passed to the repository exactly as received; unlike insert and update, dots
        /// and dashes are not stripped here, so a formatted CPF is looked up as typed.
        /// </summary>
        public Retorno<AlunoDTO> SelectAlunoPorCPF(string CPF, int IdUsuario, int IdEmpresa)
        {
            Retorno<AlunoDTO> retorno = new Retorno<AlunoDTO>();
            try
            {
                var aluno = _alunoRepositorio.SelectAlunoPorCPF(CPF);
                // DynamicMap builds an AlunoDTO from the returned entity by matching property
                // names, with no mapping configured in this class.
                retorno.Data = AutoMapper.Mapper.DynamicMap<AlunoDTO>(aluno);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErroRetornarAluno.ToString());
            }
            return retorno;
        }
        /// <summary>
        /// The success message is set only after the repository call returns, so a thrown exception
        /// always replaces it with the error term.
        /// </summary>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {
                _alunoRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtStatusAlunoAlteradoSucesso.ToString());
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtErroAlterarStatusAluno.ToString());
            }
            return retorno;
        }
        /// <summary>
        /// IdUsuario is used only for error logging and message translation; the filter arrays and
        /// SituacaoFinanceira go to the repository unchanged, so any null-or-empty semantics of
        /// each filter are decided there.
        /// </summary>
        public Retorno<List<AlunoDTO>> SelectAluno(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante, int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente, int[] IdCategoriaProduto, string SituacaoFinanceira)
        {
            Retorno<List<AlunoDTO>> retorno = new Retorno<List<AlunoDTO>>();
            try
            {
                retorno.Data = _alunoRepositorio.SelectAluno(IdEmpresa, CampoBusca, IdSexo, IdPeDominante, IdColegio, IdTamanhoUniforme, IdClubePreferencia, IdTipoAluno, Ativo, IdCliente, IdCategoriaProduto, SituacaoFinanceira);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErroRetornarListaAlunos.ToString());
            }
            return retorno;
        }

        /// <summary>
        /// Takes the same filters as SelectAluno but returns a DataSet for export instead of a DTO
        /// list.
        /// </summary>
        public Retorno<DataSet> SelectAlunoExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante, int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente, int[] IdCategoriaProduto, string SituacaoFinanceira)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _alunoRepositorio.SelectAlunoExtrair(IdEmpresa, CampoBusca, IdSexo, IdPeDominante, IdColegio, IdTamanhoUniforme, IdClubePreferencia, IdTipoAluno, Ativo, IdCliente, IdCategoriaProduto, SituacaoFinanceira);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErroRetornarListaAlunos.ToString());
            }
            return retorno;
        }

        /// <summary>
        /// Exports responsible-party data; the category and financial-situation filters of
        /// SelectAlunoExtrair are not part of this call.
        /// </summary>
        public Retorno<DataSet> SelectResponsavelAlunoExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante, int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _alunoRepositorio.SelectResponsavelAlunoExtrair(IdEmpresa, CampoBusca, IdSexo, IdPeDominante, IdColegio, IdTamanhoUniforme, IdClubePreferencia, IdTipoAluno, Ativo, IdCliente);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErroRetornarListaAlunos.ToString());
            }
            return retorno;
        }

        /// <summary>
        /// The repository returns the whole result as one string, which is passed to the caller as
        /// it is.
        /// </summary>
        public Retorno<string> SelectAlunoAutoComplete(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            Retorno<string> retorno = new Retorno<string>();
            try
            {
                retorno.Data = _alunoRepositorio.SelectAlunoAutoComplete(IdUsuario, IdEmpresa, IdCliente);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, Traducao.txtOcorreuErroRetornarListaAlunos.ToString());
            }
            return retorno;
        }

        /// <summary>
        /// Creates a record when Aluno.Id is 0 or less, otherwise edits the entity with that Id
        /// inside the caller's contexto; Data carries the new Id only on insert.
        /// </summary>
        public Retorno<int> InsertUpdateAluno(Context contexto, AlunoDTO Aluno)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // The entity is loaded from the caller's context so that the edit branch changes a
                // tracked object that contexto.SaveChanges will persist.
                var aluno = contexto.Alunos.FirstOrDefault(f => f.Id == Aluno.Id);
                // The duplicate check runs before either branch; passing Aluno.Id lets an edit
                // keep its own name and CPF without counting itself as a duplicate.
                if (ValidaDuplicidade(Aluno.CPF, Aluno.Nome, Aluno.IdEmpresa, Aluno.Id))
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Aluno.IdEmpresa, Traducao.txtValidaAlunoExiste.ToString());
                    return retorno;
                }

                //Editar
                if (Aluno.Id > 0)
                {
                    // When the type is 8901, only identity and contact fields, birth date and type
                    // are copied; every other column keeps its stored value.
                    if (Aluno.IdTipoAluno == 8901)
                    {
                        aluno.Id = Aluno.Id;
                        aluno.Nome = Aluno.Nome;
                        // Dots and dashes are removed so CPFs are stored as digits only, e.g.
                        // "123.456.789-09" becomes "12345678909"; a null CPF stays null.
                        aluno.CPF = Aluno.CPF == null ? null : Aluno.CPF.Replace(".", "").Replace("-", "");
                        aluno.Email = Aluno.Email;
                        aluno.Telefone = Aluno.Telefone;
                        aluno.Celular = Aluno.Celular;
                        aluno.DataNascimento = Aluno.DataNascimento;
                        aluno.IdTipoAluno = Aluno.IdTipoAluno;
                        aluno.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    }
                    else
                    {
                        aluno.Id = Aluno.Id;
                        aluno.Nome = Aluno.Nome;
                        aluno.CPF = Aluno.CPF == null ? null : Aluno.CPF.Replace(".", "").Replace("-", "");
                        aluno.RG = Aluno.RG == null ? null : Aluno.RG.Replace(".", "").Replace("-", "");
                        aluno.Email = Aluno.Email;
                        aluno.Telefone = Aluno.Telefone;
                        aluno.Celular = Aluno.Celular;
                        aluno.DataNascimento = Aluno.DataNascimento;
                        aluno.NomeCamisa = Aluno.NomeCamisa;
                        aluno.ResponsavelLegal = Aluno.ResponsavelLegal;
                        aluno.ResponsavelFinanceiro = Aluno.ResponsavelFinanceiro;
                        // A zero id from the form is stored as null, so no reference to a row with
                        // key 0 is written for optional lookups.
                        aluno.IdSexo = Aluno.IdSexo == 0 ? null : Aluno.IdSexo;
                        aluno.IdReligiao = Aluno.IdReligiao == 0 ? null : Aluno.IdReligiao;
                        aluno.IdPeDominante = Aluno.IdPeDominante == 0 ? null : Aluno.IdPeDominante;
                        aluno.IdColegio = Aluno.IdColegio == 0 ? null : Aluno.IdColegio;
                        aluno.IdTamanhoUniforme = Aluno.IdTamanhoUniforme == 0 ? null : Aluno.IdTamanhoUniforme;
                        aluno.IdConvenio = Aluno.IdConvenio == 0 ? null : Aluno.IdConvenio;
                        aluno.IdClubePreferencia = Aluno.IdClubePreferencia == 0 ? null : Aluno.IdClubePreferencia;
                        aluno.IdTipoAluno = Aluno.IdTipoAluno;
                        aluno.Idolo = Aluno.Idolo;
                        aluno.IdCategoriaAluno = Aluno.IdCategoriaAluno;
                        aluno.Competicao = Aluno.Competicao;
                        aluno.AtividadesExtra = Aluno.AtividadesExtra;
                        aluno.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    }

                    // Saved before the responsible link is added, so the edited data is committed
                    // even if the link step is skipped.
                    contexto.SaveChanges();
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Aluno.IdEmpresa, Traducao.txtAlunoAlteradoSucesso.ToString());

                    // A link is attempted only for a positive responsible id; a null or zero id
                    // leaves existing links untouched.
                    if (Aluno.IdResponsavelFinanceiro != null && Aluno.IdResponsavelFinanceiro > 0)
                        CadastrarResponsavelFinanceiro(contexto, Aluno.Id, (int)Aluno.IdResponsavelFinanceiro);
                    
                }
                //Incluir
                else
                {
                    // Save is expected to assign the generated Id to the returned entity, which
                    // GeraMatricula and the link step both need.
                    var save = _alunoRepositorio.Save(contexto, InsertEntidade(Aluno));
                    // The registration code depends on the database-generated Id, so it can only
                    // be set after the first save.
                    GeraMatricula(contexto, save.Id);

                    if (Aluno.IdResponsavelFinanceiro != null && Aluno.IdResponsavelFinanceiro > 0)
                        CadastrarResponsavelFinanceiro(contexto, save.Id, (int)Aluno.IdResponsavelFinanceiro);

                    retorno.Data = save.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Aluno.IdEmpresa, Traducao.txtAlunoIncluidoSucesso.ToString());
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Aluno.IdEmpresa, Traducao.txtErroIncluirAluno.ToString());
            }
            return retorno;
        }
        /// <summary>
        /// Builds a new, active entity from the DTO with CPF and RG reduced to digits; Login and
        /// Senha start as the CPF digits, but GeraMatricula overwrites both right after the first
        /// save.
        /// </summary>
        private Aluno InsertEntidade(AlunoDTO Aluno)
        {
            Aluno entidade = new Aluno()
            {
                Nome = Aluno.Nome,
                CPF = Aluno.CPF == null ? null : Aluno.CPF.Replace(".", "").Replace("-", ""),
                RG = Aluno.RG == null ? null : Aluno.RG.Replace(".", "").Replace("-", ""),
                Email = Aluno.Email,
                Telefone = Aluno.Telefone,
                Celular = Aluno.Celular,
                DataNascimento = Aluno.DataNascimento,
                Foto = Aluno.Foto,
                Login = Aluno.CPF == null ? null : Aluno.CPF.Replace(".", "").Replace("-", ""),
                Senha = Aluno.CPF == null ? null : Aluno.CPF.Replace(".", "").Replace("-", ""),
                IdEmpresa = Aluno.IdEmpresa,
                NomeCamisa = Aluno.NomeCamisa,
                ResponsavelLegal = Aluno.ResponsavelLegal,
                ResponsavelFinanceiro = Aluno.ResponsavelFinanceiro,
                IdSexo = Aluno.IdSexo == 0 ? null : Aluno.IdSexo,
                IdReligiao = Aluno.IdReligiao == 0 ? null : Aluno.IdReligiao,
                IdPeDominante = Aluno.IdPeDominante == 0 ? null : Aluno.IdPeDominante,
                IdColegio = Aluno.IdColegio == 0 ? null : Aluno.IdColegio,
                IdTamanhoUniforme = Aluno.IdTamanhoUniforme == 0 ? null : Aluno.IdTamanhoUniforme,
                IdConvenio = Aluno.IdConvenio == 0 ? null : Aluno.IdConvenio,
                IdClubePreferencia = Aluno.IdClubePreferencia == 0 ? null : Aluno.IdClubePreferencia,
                IdTipoAluno = Aluno.IdTipoAluno,
                Idolo = Aluno.Idolo,
                AtividadesExtra = Aluno.AtividadesExtra,
                IdCategoriaAluno = Aluno.IdCategoriaAluno,
                Competicao = Aluno.Competicao,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return entidade;
        }

        /// <summary>
        /// Loads the newly saved record from the same context and sets Matricula, Login and Senha
        /// to one derived code, then saves again.
        /// </summary>
        private void GeraMatricula(Context contexto, int Id)
        {
            var aluno = contexto.Alunos.FirstOrDefault(f => f.Id == Id);

            // The code is the last two digits of the current year followed by the Id with no
            // padding; for Id 37 it is those two digits and then "37", so its length grows with
            // the Id.
            var matricula = (DateTime.Now.Year).ToString().Substring(2, 2) + aluno.Id.ToString();

            aluno.Matricula = matricula;
            aluno.Login = matricula;
            aluno.Senha = matricula;

            contexto.SaveChanges();
        }

        /// <summary>
        /// Opens its own Context, separate from the caller's, and returns true when another record
        /// in the same company has the same name and, if a CPF was given, the same digits-only CPF.
        /// </summary>
        private bool ValidaDuplicidade(string cpf, string nome, int idEmpresa, int id)
        {
            var retorno = false;

            using (var contexto = new Context())
            {

                // Name and company are filtered in the database; the CPF and Id filters below run
                // in memory on the loaded list.
                var aluno = contexto.Alunos.Where(f => f.IdEmpresa == idEmpresa && f.Nome == nome).ToList();

                // With no CPF, the name alone decides a duplicate; with a CPF, "Ana" with
                // "111.222.333-44" only clashes with a stored "Ana" whose CPF is "11122233344".
                if (!string.IsNullOrEmpty(cpf))
                    aluno = aluno.Where(f => f.CPF == cpf.Replace(".", "").Replace("-", "")).ToList();

                // An Id of 0 means a new record, so nothing is excluded; any other Id removes the
                // record being edited from the match.
                if (id != 0)
                    aluno = aluno.Where(w => w.Id != id).ToList();

                if (aluno.Count() > 0)
                    retorno = true;
            }

            return retorno;
        }

        /// <summary>
        /// A null profile marks the result as failed but sets no message; Data is still assigned,
        /// so callers see Sucesso false with Data null.
        /// </summary>
        public Retorno<LoginAppSportsDTO> SelectLoginApp(string login, string senha, string CaminhoImagem)
        {
            Retorno<LoginAppSportsDTO> retorno = new Retorno<LoginAppSportsDTO>();
            try
            {
                LoginAppSportsDTO alunoPerfil = _alunoRepositorio.SelectLoginApp(login, senha, CaminhoImagem);

                if (alunoPerfil == null)
                {
                    retorno.Sucesso = false;
                }

                retorno.Data = alunoPerfil;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtErroRealizarLogin.ToString());
            }
            return retorno;
        }
        /// <summary>
        /// The new file name is saved before the old file is touched, and Data becomes the select
        /// path joined with the new name, e.g. "/fotos/" + "a.jpg".
        /// </summary>
        public Retorno<string> UpdateImagemPerfil(int IdAluno, string imagem, string caminhoSelectImagem, string caminhoInsertImagem)
        {
            Retorno<string> retorno = new Retorno<string>();
            try
            {
                var aluno = _alunoRepositorio.GetById(IdAluno);
                string imagemAntiga = aluno.Foto;
                aluno.Foto = imagem;
                _alunoRepositorio.Save(aluno);

                retorno.Data = caminhoSelectImagem + imagem;

                // The old file is deleted only when its name resolves inside the insert folder and
                // the file exists; a missing or out-of-folder name leaves the disk unchanged.
                if (ArquivoDentroDaPasta(caminhoInsertImagem, imagemAntiga) && System.IO.File.Exists(caminhoInsertImagem + imagemAntiga))
                {
                    // If file found, delete it    
                    System.IO.File.Delete(caminhoInsertImagem + imagemAntiga);
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtErroAlterarImagemPerfil.ToString());
            }
            return retorno;
        }
        /// <summary>
        /// Returns true only when pasta + arquivo, after full path resolution, still lies under
        /// pasta; an empty file name or any path exception returns false.
        /// </summary>
        private static bool ArquivoDentroDaPasta(string pasta, string arquivo)
        {
            if (string.IsNullOrEmpty(arquivo))
                return false;
            try
            {
                // An empty folder means the current directory; the trailing separator added below
                // stops "/img" from matching a sibling such as "/img2/x.jpg".
                string pastaCompleta = System.IO.Path.GetFullPath(string.IsNullOrEmpty(pasta) ? "." : pasta);
                if (!pastaCompleta.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) && !pastaCompleta.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString()))
                    pastaCompleta += System.IO.Path.DirectorySeparatorChar;
                // GetFullPath collapses ".." segments, so with pasta "/img/" and arquivo
                // "../x.jpg" the result "/x.jpg" does not start with "/img/" and the check fails.
                string arquivoCompleto = System.IO.Path.GetFullPath((pasta ?? string.Empty) + arquivo);
                // The prefix comparison ignores case, matching file systems where folder names are
                // case-insensitive.
                return arquivoCompleto.StartsWith(pastaCompleta, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// New password and confirmation must match before the repository is called; on a match,
        /// the repository's Retorno replaces the local one entirely, including its message.
        /// </summary>
        public Retorno AlterarSenhaAluno(int IdAluno, string SenhaAntiga, string SenhaNova, string SenhaConfirmacao)
        {
            Retorno retorno = new Retorno();
            try
            {

                if (SenhaNova == SenhaConfirmacao)
                {
                    retorno = _alunoRepositorio.AlterarSenhaAluno(IdAluno, SenhaAntiga, SenhaNova);
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtSenhasDigitadasNaoIguais.ToString());
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtErroAlterarSenha.ToString());
            }
            return retorno;
        }

        /// <summary>
        /// The repository returns the complete outcome; this layer only supplies a translated error
        /// term when an exception is thrown.
        /// </summary>
        public Retorno ResetarSenha(int IdEmpresa, string Login)
        {
            Retorno retorno = new Retorno();
            try
            {
                retorno = _alunoRepositorio.ResetarSenha(IdEmpresa, Login);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, IdEmpresa, Traducao.txtErroResetarSenha.ToString());
            }
            return retorno;
        }
        /// <summary>
        /// The Aluno flag is passed to the repository to choose the profile lookup and is then
        /// copied onto the returned DTO.
        /// </summary>
        public Retorno<CadastroAlunoResponsavelDTO> SelectPerfilAlunoResponsavel(int Id, bool Aluno)
        {
            Retorno<CadastroAlunoResponsavelDTO> retorno = new Retorno<CadastroAlunoResponsavelDTO>();
            try
            {
                CadastroAlunoResponsavelDTO alunoPerfil = _alunoRepositorio.SelectPerfilAlunoResponsavel(Id, Aluno);

                if (alunoPerfil == null)
                {
                    retorno.Sucesso = false;
                }

                alunoPerfil.Aluno = Aluno;

                retorno.Data = alunoPerfil;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtErroCarregarDadosPerfil.ToString());
            }
            return retorno;
        }
        /// <summary>
        /// Applies a partial update in its own Context: null or empty values in the DTO leave the
        /// stored fields unchanged, so a field cannot be cleared through this method.
        /// </summary>
        public Retorno UpdateDadosPerfil(CadastroAlunoResponsavelDTO Aluno)
        {
            Retorno retorno = new Retorno();
            using (Context contexto = new Context())
            {
                try
                {
                    // An unknown Id leads to the else branch, which returns the update-error term
                    // without saving anything.
                    Aluno Aluno_perfil = contexto.Alunos.FirstOrDefault(f => f.Id == Aluno.Id);

                    if (Aluno_perfil != null)
                    {
                        if (!string.IsNullOrEmpty(Aluno.CPF))
                            Aluno_perfil.CPF = Aluno.CPF.Replace(".", "").Replace("-", "");
                        if (!string.IsNullOrEmpty(Aluno.RG))
                            Aluno_perfil.RG = Aluno.RG.Replace(".", "").Replace("-", "");
                        if (!string.IsNullOrEmpty(Aluno.Email))
                            Aluno_perfil.Email = Aluno.Email;
                        if (!string.IsNullOrEmpty(Aluno.Telefone))
                            Aluno_perfil.Telefone = Aluno.Telefone;
                        if (!string.IsNullOrEmpty(Aluno.Celular))
                            Aluno_perfil.Celular = Aluno.Celular;
                        if (!string.IsNullOrEmpty(Aluno.DataNascimento))
                            Aluno_perfil.DataNascimento = Aluno.DataNascimento;
                        if (!string.IsNullOrEmpty(Aluno.NomeCamisa))
                            Aluno_perfil.NomeCamisa = Aluno.NomeCamisa;
                        // Only a non-null IdSexo is copied, so a missing value keeps the existing
                        // one.
                        if (Aluno.IdSexo != null)
                            Aluno_perfil.IdSexo = (int)Aluno.IdSexo;
                        if (Aluno.IdPeDominante != null)
                            Aluno_perfil.IdPeDominante = Aluno.IdPeDominante;
                        if (Aluno.IdClubePreferencia != null)
                            Aluno_perfil.IdClubePreferencia = Aluno.IdClubePreferencia;
                        if (!string.IsNullOrEmpty(Aluno.Idolo))
                            Aluno_perfil.Idolo = Aluno.Idolo;
                        if (!string.IsNullOrEmpty(Aluno.AtividadesExtra))
                            Aluno_perfil.AtividadesExtra = Aluno.AtividadesExtra;

                        // DataAtualizacao is set on every successful update, even when no other
                        // field changed.
                        Aluno_perfil.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        contexto.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtDadosAtualizadoComSucesso.ToString());
                    }
                    else
                    {
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtErroAtualizarDados.ToString());
                        retorno.Sucesso = false;
                    }
                }
                catch (Exception)
                {
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, Traducao.txtErroAtualizarDados.ToString());
                    retorno.Sucesso = false;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Links a responsible to a student through ResponsavelAlunoBusiness, using the caller's
        /// context; the insert happens only when LiberarCriacaoResponsavelAluno returns true,
        /// otherwise the call does nothing and reports nothing.
        /// </summary>
        private void CadastrarResponsavelFinanceiro(Context contexto, int IdAluno, int IdResponsavel)
        {
            ResponsavelAlunoDTO responsavelAluno = new ResponsavelAlunoDTO
            {
                IdResponsavel = IdResponsavel,
                IdAluno = IdAluno,
            };

            ResponsavelAlunoBusiness responsavelAlunoBusiness = new ResponsavelAlunoBusiness();
            if (responsavelAlunoBusiness.LiberarCriacaoResponsavelAluno(responsavelAluno))
                responsavelAlunoBusiness.InsertResponsavelAluno(contexto, responsavelAluno);
        }
    }
}

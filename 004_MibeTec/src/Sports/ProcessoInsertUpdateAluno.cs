/*
 * Saves one student from a registration form inside a single database transaction. PreencheDTO
 * first copies the form into a private AlunoDTO with exactly one address entry. Processo then runs
 * the student insert or update and, when a postal code is present, resolves the city and saves and
 * links the address. It inserts a student-to-client link only when the save message equals the
 * translated "student included" text. Each step reports failure by setting Sucesso and Mensagem on
 * the shared Retorno, which Processo checks to roll back. IdAluno is set by the student save and
 * read by every later step, so that save must run first.
 */
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using System.Data.Entity;
using System;
using System.Linq;
using System.Text;
using System.Web;
using MibeTec.Global;
using WellaNix.Global;

namespace MibeTec.Sports
{
    /// <summary>
    /// A ProcessoGame whose work happens in Processo; the constructor only stores the form, and
    /// nothing touches the database until Processo runs.
    /// </summary>
    public class ProcessoInsertUpdateAluno : Global.ProcessoGame
    {
        /// <summary>
        /// Key of the saved student, set by InsertUpdateAluno and read by the client, address and
        /// guardian link steps; it stays 0 until that save succeeds.
        /// </summary>
        public int IdAluno { get; set; }
        public int IdEndereco { get; set; }

        /// <summary>
        /// Starts as an empty DTO so PreencheDTO can assign fields without a null check; it holds
        /// the state shared by all the insert steps.
        /// </summary>
        private AlunoDTO Aluno { get; set; } = new AlunoDTO();
        /// <summary>
        /// Read only by PreencheDTO, which also dereferences its Endereco, so that must be
        /// non-null.
        /// </summary>
        private AlunoCadastroDTO AlunoCadastro { get; set; }

        /// <summary>
        /// The setter discards its value, so this always reads 0.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        /// <summary>
        /// Each read returns the current clock time, and assignments are ignored.
        /// </summary>
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public ProcessoInsertUpdateAluno(AlunoCadastroDTO alunoCadastro)
        {
            AlunoCadastro = alunoCadastro;
        }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// Opens a fresh Context per call and passes that same context to every business call, so
        /// all writes share one transaction.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {              
                // Builds Aluno before the transaction starts, so an exception here leaves nothing
                // open to roll back.
                PreencheDTO();

                using (DbContextTransaction dbContextTransaction = context.Database.BeginTransaction())
                {                   
                    InsertUpdateAluno(context, retorno);

                    // The using block disposes the transaction on return; the explicit Rollback
                    // makes the discard of the student and address writes clear.
                    if (!retorno.Sucesso)
                    {
                        dbContextTransaction.Rollback();
                        return;
                    }

                    DicionarioRepositorio dicionarioRepositorio = new DicionarioRepositorio();

                    // The translated term is looked up for the student's company, so it matches
                    // the language of the message the student save returned.
                    string txtAlunoIncluidoSucesso = dicionarioRepositorio.RetornarTermoTraduzido(0, Aluno.IdEmpresa, "txtAlunoIncluidoSucesso");

                    // The address step changes Mensagem only on failure, so on success this still
                    // holds the student save's message; any other text, for example from an
                    // update, skips the client link.
                    if (retorno.Mensagem.Equals(txtAlunoIncluidoSucesso))
                    {
                        InsertAlunoCliente(context, retorno);

                        if (!retorno.Sucesso)
                        {
                            dbContextTransaction.Rollback();
                            return;
                        }
                    }
                   
                    // Reached only when every step left Sucesso true.
                    dbContextTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// Links the student, by IdAluno, to Aluno.IdCliente; it needs InsertUpdateAluno to have
        /// run first. The business result is returned, and its message is also copied into the
        /// shared retorno.
        /// </summary>
        public Retorno InsertAlunoCliente(Context context, Retorno retorno)
        {
            AlunoClienteDTO alunoCliente = new AlunoClienteDTO();
            alunoCliente.IdAluno = IdAluno;
            alunoCliente.IdCliente = Aluno.IdCliente;
            AlunoClienteBusiness alunoClienteBusiness = new AlunoClienteBusiness();
           
            Retorno retornoAlunocliente = alunoClienteBusiness.InsertAlunoCliente(context, alunoCliente);
            if (!retornoAlunocliente.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoAlunocliente.Mensagem;
                return retornoAlunocliente;
            }
            // Overwrites the student message on success as well, so after Processo the caller sees
            // the client link's message.
            retorno.Mensagem = retornoAlunocliente.Mensagem;

            return retornoAlunocliente;
        }

        /// <summary>
        /// Saves the student, sets IdAluno, and saves the address when a postal code is present.
        /// The returned value is the student save result even when the address step fails, so
        /// callers must check retorno.Sucesso.
        /// </summary>
        public Retorno<int> InsertUpdateAluno(Context context, Retorno retorno)
        {
            Retorno<int> retornoAluno = new AlunoBusiness().InsertUpdateAluno(context, Aluno);
            if (!retornoAluno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoAluno.Mensagem;
                return retornoAluno;
            }
            retorno.Mensagem = retornoAluno.Mensagem;

            // Id 0 marks a new student, which takes the generated key; for example, Id 0 with Data
            // 57 gives IdAluno 57, while Id 12 gives IdAluno 12 whatever Data holds.
            if (Aluno.Id == 0)
            {
                IdAluno = retornoAluno.Data;
            }
            else
            {
                IdAluno = Aluno.Id;
            }

            // PreencheDTO always adds one address entry, so FirstOrDefault finds it; an empty or
            // null CEP skips the whole address step.
            if (!string.IsNullOrEmpty(Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.CEP))
            {
                InsertAlunoEndereco(context, retorno);

                if (!retorno.Sucesso)
                    return retornoAluno;
            }

            return retornoAluno;
        }

        private void InsertAlunoEndereco(Context context, Retorno retorno)
        {
            // Encoding to UTF-8 and decoding back keeps accented letters and the cedilla, so the
            // city name reaches the query as the form sent it and must equal Cidade.Nome exactly.
            string normalizeCidade = HttpUtility.UrlDecode(HttpUtility.UrlEncode(Aluno.ListaAlunoEndereco[0].Endereco.Cidade, Encoding.UTF8));
            // Apostrophes become spaces before the lookup, so a name such as "d'Oeste" is compared
            // as "d Oeste".
            string textDecodeValor = normalizeCidade.Replace("'", " ");
            // The state code narrows the match, so cities with the same name in different states
            // do not collide.
            string UF = Aluno.ListaAlunoEndereco[0].Endereco.UF;
           
            // FirstOrDefault returns null when no city has this name in this state; that case is
            // reported through retorno so Processo rolls back before Commit.
            var cidade = context.Cidades.Where(s => s.Nome == textDecodeValor && s.Estado.UF == UF).FirstOrDefault();
            if (cidade == null)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
                return;
            }
            int IdCidade = cidade.Id;
            // The resolved city key is written onto the address DTO before it is saved.
            Aluno.ListaAlunoEndereco[0].Endereco.IdCidade = IdCidade;

            EnderecoBusiness enderecoBusiness = new EnderecoBusiness();
            Retorno<int> retornoEndereco = enderecoBusiness.InsertUpdateEndereco(context, Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco);

            if (!retornoEndereco.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoEndereco.Mensagem;
                return;
            }

            // An address that arrived with an Id keeps that Id for the link; only a new address
            // (Id 0) uses the key returned by the save.
            if (Aluno.ListaAlunoEndereco[0].Endereco.Id > 0)
            {
                retornoEndereco.Data = Aluno.ListaAlunoEndereco[0].Endereco.Id;
            }

            // An address already linked to the student keeps its link, so saving again adds none.
            if (context.AlunoEnderecos.Any(a => a.IdAluno == IdAluno && a.IdEndereco == retornoEndereco.Data && a.Ativo))
                return;

            // Builds the link from the saved address key and the student key set earlier.
            AlunoEnderecoDTO alunoEnderecoDTO = new AlunoEnderecoDTO();
            alunoEnderecoDTO.IdEndereco = retornoEndereco.Data;
            alunoEnderecoDTO.IdAluno = IdAluno;
            Retorno<int> retornoAlunoEndereco = new AlunoEnderecoBusiness().InsertAlunoEndereco(context, alunoEnderecoDTO);

            if (!retornoAlunoEndereco.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoAlunoEndereco.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Saves each guardian, links it to the student, and saves its address. It stops at the
        /// first failure, but writes already made in the context stay until Processo rolls back.
        /// Any exception becomes the generic translated error in retorno.
        /// </summary>
        private void InsertResponsavelAluno(Context context, Retorno retorno)
        {
            try
            {
                foreach (var item in Aluno.ListaResponsavelAluno)
                {
                    ResponsavelAlunoDTO responsavelAlunoDTO = new ResponsavelAlunoDTO();
                    ResponsavelBusiness responsavelBusiness = new ResponsavelBusiness();
                    
                    // Only when both the guardian and the student already have keys are the link
                    // item's own ids filled in.
                    if (item.Responsavel.Id != 0 && Aluno.Id != 0)
                    {
                        item.IdResponsavel = item.Responsavel.Id;
                        item.IdAluno = IdAluno;
                    }

                    // Guardians are saved under the student's company, whatever company the form
                    // gave them.
                    item.Responsavel.IdEmpresa = Aluno.IdEmpresa;

                    Retorno<int> retornoResponsavel = responsavelBusiness.InsertUpdateResponsavel(context, item.Responsavel);
                    if (!retornoResponsavel.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoResponsavel.Mensagem;
                        return;
                    }

                    // An existing guardian keeps its Id. A new one gets the returned key stored
                    // back on Responsavel.Id, which InsertResponsavelEndereco later reads.
                    if (item.Responsavel.Id > 0){
                        retornoResponsavel.Data = item.Responsavel.Id;
                    }
                    else{
                        item.Responsavel.Id = retornoResponsavel.Data;
                    }

                    responsavelAlunoDTO = new ResponsavelAlunoDTO();
                    responsavelAlunoDTO.IdResponsavel = retornoResponsavel.Data;
                    responsavelAlunoDTO.IdAluno = IdAluno;
                    // A non-zero item Id carries the existing link's key into the link save.
                    if (item.Id != 0)
                    {
                        responsavelAlunoDTO.Id = item.Id;
                    }

                    ResponsavelAlunoBusiness responsavelAlunoBusiness = new ResponsavelAlunoBusiness();
                    Retorno<int> retornoResponsavelAluno = responsavelAlunoBusiness.InsertResponsavelAluno(context, responsavelAlunoDTO);
                    if (!retornoResponsavelAluno.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoResponsavelAluno.Mensagem;
                        return;
                    }

                    // The guardian's address is saved only when its first entry has a non-empty
                    // postal code.
                    if (!string.IsNullOrEmpty(item.Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.CEP))
                    {
                        InsertResponsavelEndereco(context, retorno, item.Responsavel);

                        if (!retorno.Sucesso)
                            return;
                    }

                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }
        }

        /// <summary>
        /// Follows the same steps as the student address path: it resolves the city by name and
        /// state, saves the address, then links it to responsavel.Id, which the caller must already
        /// have set.
        /// </summary>
        private void InsertResponsavelEndereco(Context context, Retorno retorno, ResponsavelDTO responsavel)
        {
            string normalizeCidade = HttpUtility.UrlDecode(HttpUtility.UrlEncode(responsavel.ListaResponsavelEndereco[0].Endereco.Cidade, Encoding.UTF8));
            string textDecodeValor = normalizeCidade.Replace("'", " ");
            string UF = responsavel.ListaResponsavelEndereco[0].Endereco.UF;
            // Uses the same apostrophe-to-space name and state match as InsertAlunoEndereco.
            int IdCidade = context.Cidades.Where(s => s.Nome == textDecodeValor && s.Estado.UF == UF).FirstOrDefault().Id;
            responsavel.ListaResponsavelEndereco[0].Endereco.IdCidade = IdCidade;

            EnderecoBusiness enderecoBusiness = new EnderecoBusiness();
            Retorno<int> retornoEndereco = enderecoBusiness.InsertUpdateEndereco(context, responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco);
            if (!retornoEndereco.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoEndereco.Mensagem;
                return;
            }

            // An address that arrived with an Id keeps it for the link, as in the student path.
            if (responsavel.ListaResponsavelEndereco[0].Endereco.Id > 0)
            {
                retornoEndereco.Data = responsavel.ListaResponsavelEndereco[0].Endereco.Id;
            }

            ResponsavelEnderecoDTO responsavelEnderecoDTO = new ResponsavelEnderecoDTO();
            responsavelEnderecoDTO.IdEndereco = retornoEndereco.Data;
            responsavelEnderecoDTO.IdResponsavel = responsavel.Id;

            ResponsavelEnderecoBusiness responsavelEnderecoBusiness = new ResponsavelEnderecoBusiness();
            Retorno<int> retornoResponsavelEndereco = responsavelEnderecoBusiness.InsertResponsavelEndereco(context, responsavelEnderecoDTO);
            if (!retornoResponsavelEndereco.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoResponsavelEndereco.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Copies the form field by field into Aluno; the list below is replaced, so Aluno carries
        /// exactly one address entry.
        /// </summary>
        private void PreencheDTO()
        {
            Aluno.Id = AlunoCadastro.Id;
            Aluno.Nome = AlunoCadastro.Nome;
            Aluno.CPF = AlunoCadastro.CPF;
            Aluno.RG = AlunoCadastro.RG;
            Aluno.Email = AlunoCadastro.Email;
            Aluno.Telefone = AlunoCadastro.Telefone;
            Aluno.Celular = AlunoCadastro.Celular;
            Aluno.DataNascimento = AlunoCadastro.DataNascimento;
            Aluno.Matricula = AlunoCadastro.Matricula;
            Aluno.ResponsavelLegal = AlunoCadastro.ResponsavelLegal;
            Aluno.ResponsavelFinanceiro = AlunoCadastro.ResponsavelFinanceiro;
            Aluno.Login = AlunoCadastro.Login;
            Aluno.Senha = AlunoCadastro.Senha;
            Aluno.NomeCamisa = AlunoCadastro.NomeCamisa;
            Aluno.IdEmpresa = AlunoCadastro.IdEmpresa;
            Aluno.IdSexo = AlunoCadastro.IdSexo;
            Aluno.IdReligiao = AlunoCadastro.IdReligiao;
            Aluno.IdPeDominante = AlunoCadastro.IdPeDominante;
            Aluno.IdColegio = AlunoCadastro.IdColegio;
            Aluno.IdTamanhoUniforme = AlunoCadastro.IdTamanhoUniforme;
            Aluno.IdConvenio = AlunoCadastro.IdConvenio;
            Aluno.IdClubePreferencia = AlunoCadastro.IdClubePreferencia;
            Aluno.IdCliente = AlunoCadastro.IdCliente;
            Aluno.IdTipoAluno = AlunoCadastro.IdTipoAluno;
            Aluno.Idolo = AlunoCadastro.Idolo;
            Aluno.AtividadesExtra = AlunoCadastro.AtividadesExtra;
            Aluno.IdResponsavelFinanceiro = AlunoCadastro.IdResponsavelFinanceiro;
            Aluno.IdCategoriaAluno = AlunoCadastro.IdCategoriaAluno;
            Aluno.Competicao = AlunoCadastro.Competicao;

            Aluno.ListaAlunoEndereco = new System.Collections.Generic.List<AlunoEnderecoDTO>();

            AlunoEnderecoDTO alunoEnderecoDTO = new AlunoEnderecoDTO();
            // AlunoCadastro.Id is 0 for a new student, so this link entry carries 0 until IdAluno
            // is known.
            alunoEnderecoDTO.IdAluno = AlunoCadastro.Id;
            alunoEnderecoDTO.IdEndereco = AlunoCadastro.Endereco.Id;
            Aluno.ListaAlunoEndereco.Add(alunoEnderecoDTO);
            // The EnderecoDTO takes the form's address Id, so an existing address is linked by its
            // own Id and a new one (Id 0) by the returned key.
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco = new QualeMex.Global.EnderecoDTO();
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.Id = AlunoCadastro.Endereco.Id;
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.Logradouro = AlunoCadastro.Endereco.Logradouro;
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.Numero = AlunoCadastro.Endereco.Numero;
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.Complemento = AlunoCadastro.Endereco.Complemento;
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.Bairro = AlunoCadastro.Endereco.Bairro;
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.CEP = AlunoCadastro.Endereco.CEP;
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.IdTipoEndereco = AlunoCadastro.Endereco.IdTipoEndereco;
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.Cidade = AlunoCadastro.Endereco.Cidade;
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.UF = AlunoCadastro.Endereco.UF;
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.Latitude = AlunoCadastro.Endereco.Latitude;
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.Longitude = AlunoCadastro.Endereco.Longitude;
            // The address takes its company from the form's address, separate from
            // Aluno.IdEmpresa.
            Aluno.ListaAlunoEndereco.FirstOrDefault().Endereco.IdEmpresa = AlunoCadastro.Endereco.IdEmpresa;
        }
    }
}

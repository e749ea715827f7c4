/*
 * Saves a guardian (responsável) record, and on first registration also its address, inside one
 * database transaction. The constructor stores the registration DTO. Processo copies it into the
 * internal ResponsavelDTO through PreencheDTO, then runs InsertUpdateResponsavel, which may call
 * InsertResponsavelEndereco. The shared Retorno object carries success and message between these
 * methods, and Processo rolls the transaction back when it reports failure. IdResponsavel holds
 * the saved guardian id for the address and student link steps that follow.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Linq;
using System.Web;

namespace MibeTec.Sports
{
    /// <summary>
    /// Classe para processar a inserção/edição dos dados do responsavel
    /// </summary>
    public class ProcessoInsertUpdateResponsavel : ProcessoGame
    {
        /// <summary>
        /// Set by InsertUpdateResponsavel: the id returned by the save on insert, or the DTO id on
        /// update. The link steps read it afterwards.
        /// </summary>
        public int IdResponsavel { get; set; }
        public int IdEndereco { get; set; }

        /// <summary>
        /// Objetos do escopo desse processo
        /// </summary>
        private ResponsavelDTO Responsavel { get; set; } = new ResponsavelDTO();
        /// <summary>
        /// Input received by the constructor. Its Endereco must be non-null, because PreencheDTO
        /// reads its fields without a check.
        /// </summary>
        private ResponsavelCadastroDTO ResponsavelCadastro { get; set; }

        /// <summary>
        /// Construtor da classe
        /// </summary>
        /// <param name="responsavelCadastro">O dto de cadastro do responsavel</param>
        public ProcessoInsertUpdateResponsavel(ResponsavelCadastroDTO responsavelCadastro)
        {
            this.ResponsavelCadastro = responsavelCadastro;
        }

        /// <summary>
        /// Validar processo
        /// </summary>
        /// <param name="retorno">A classe de retorno</param>
        public override void ValidarProcesso(Retorno retorno)
        {
            // aqui voce pode validar o que voce quizer
        }

        /// <summary>
        /// O processo unico da classe atual
        /// </summary>
        /// <param name="retorno">Classe de retorno</param>
        public override void Processo(Retorno retorno)
        {
            using (Context contexto = new Context())
            {
                // Runs before the transaction opens, so Responsavel is fully populated before any
                // save that reads it.
                PreencheDTO();

                using (var transaction = contexto.Database.BeginTransaction())
                {
                    this.InsertUpdateResponsavel(contexto, retorno);
                    // Failure can come from the guardian save or from any address step. Both set
                    // retorno.Sucesso to false, so the guardian insert is undone together with a
                    // partial address.
                    if (retorno.Sucesso == false)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Always reports 0, and the setter discards assigned values.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }

        /// <summary>
        /// Always reports the current time at each read, and assignments are ignored.
        /// </summary>
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        /// <summary>
        /// Processa a ação de insert/update dos dados do responsavel
        /// </summary>
        /// <param name="context">Contexto selecionado</param>
        /// <param name="retorno">A classe de retorno</param>
        /// <returns>Retorna o Id do responsavel cadastrado</returns>
        public Retorno<int> InsertUpdateResponsavel(Context context, Retorno retorno)
        {
            Retorno<int> resultado = new ResponsavelBusiness().InsertUpdateResponsavel(context, Responsavel);
            if (resultado.Sucesso == true)
            {
                // The business layer's message is compared with the translated
                // "txtRegistroCadastrado" term for the guardian's company. This comparison is how
                // an insert is told apart from an update. If the translation differs from the text
                // the business layer returns, every save is handled as an update.
                string txtusuarioCadastrado = new DicionarioRepositorio().RetornarTermoTraduzido(0, Responsavel.IdEmpresa, "txtRegistroCadastrado");
                if (resultado.Mensagem.Equals(txtusuarioCadastrado))
                {
                    IdResponsavel = resultado.Data;
                    // FirstOrDefault cannot return null here, because PreencheDTO always adds
                    // exactly one address entry. With an empty or null CEP the address is skipped,
                    // and the guardian is still saved.
                    if (!string.IsNullOrEmpty(Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.CEP))
                    {
                        this.InsertResponsavelEndereco(context, retorno);
                        if (retorno.Sucesso == false)
                        {
                            // retorno already holds the address failure, so it is returned without
                            // being overwritten with success.
                            return resultado;
                        }
                    }
                }
                else
                {
                    // On update the existing id is kept, and the address is not touched on this
                    // path.
                    IdResponsavel = Responsavel.Id;
                }

                // On success retorno carries the id returned by the save and the business message,
                // whether it was an insert or an update.
                retorno.Data = resultado.Data;
                retorno.Sucesso = true;
                retorno.Mensagem = resultado.Mensagem;
            }
            else
            {
                retorno.Sucesso = false;
                retorno.Mensagem = resultado.Mensagem;
            }

            return resultado;
        }

        /// <summary>
        /// Links each entry of ListaResponsavelAluno to IdResponsavel, so it must run after
        /// InsertUpdateResponsavel. A failed link marks retorno as failed, but the loop continues.
        /// If several links fail, the last failure's message is the one kept.
        /// </summary>
        public void InsertResponsavelAluno(Context context, Retorno retorno)
        {
            foreach (var responsavelAluno in Responsavel.ListaResponsavelAluno)
            {
                responsavelAluno.IdResponsavel = IdResponsavel;
                Retorno<int> resultado = new ResponsavelAlunoBusiness().InsertResponsavelAluno(context, responsavelAluno);

                if (resultado.Sucesso == false)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = resultado.Mensagem;
                }
            }
        }

        /// <summary>
        /// Processa a ação de insert/update dos dados de endereco
        /// </summary>
        /// <param name="context">Contexto selecionado</param>
        /// <param name="retorno">A classe de retorno</param>
        private void InsertResponsavelEndereco(Context context, Retorno retorno)
        {

            string cidade = HttpUtility.UrlDecode(HttpUtility.UrlEncode(Responsavel.ListaResponsavelEndereco[0].Endereco.Cidade, System.Text.Encoding.UTF8));
            // The city is looked up by exact name match, and apostrophes are replaced with spaces
            // first. For example, "A'B" is searched as "A B", so stored city names must follow
            // this form.
            string CidadeTextoDecode = cidade.Replace("'", " ");

            string UF = Responsavel.ListaResponsavelEndereco[0].Endereco.UF;

            // The city must match both the name and the state (UF) of its Estado. Cities with the
            // same name in other states are not confused.
            var cidadeEncontrada = context.Cidades.Where(s => s.Nome == CidadeTextoDecode && s.Estado.UF == UF).FirstOrDefault();
            if (cidadeEncontrada == null)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Cidade não encontrada.";
                return;
            }

            int idCidade = cidadeEncontrada.Id;

            // The resolved city id is written into the address before saving, because the save
            // uses IdCidade rather than the city text.
            Responsavel.ListaResponsavelEndereco[0].Endereco.IdCidade = idCidade;
            Retorno<int> resultado = new EnderecoBusiness().InsertUpdateEndereco(context, Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco);
            if (resultado.Sucesso == false)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = resultado.Mensagem;
                return;
            }

            // When the address DTO already carries a positive id, that id is linked instead of the
            // value returned by InsertUpdateEndereco.
            if (Responsavel.ListaResponsavelEndereco[0].Endereco.Id > 0)
            {
                resultado.Data = Responsavel.ListaResponsavelEndereco[0].Endereco.Id;
            }          

            ResponsavelEnderecoDTO responsavelEnderecoDTO = new ResponsavelEnderecoDTO();
            // Creates the row that links the saved address to the guardian id obtained in
            // InsertUpdateResponsavel.
            responsavelEnderecoDTO.IdEndereco = resultado.Data;
            responsavelEnderecoDTO.IdResponsavel = IdResponsavel;
            Retorno<int> resultadoResponsavelEndereco = new ResponsavelEnderecoBusiness().InsertResponsavelEndereco(context, responsavelEnderecoDTO);
            if (resultadoResponsavelEndereco.Sucesso == false)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = resultadoResponsavelEndereco.Mensagem;
                return;
            }
        }

        /// <summary>
        /// Preenche os DTOs necessarios
        /// </summary>
        private void PreencheDTO()
        {
            Responsavel.Id = ResponsavelCadastro.Id;
            Responsavel.Nome = ResponsavelCadastro.Nome;
            Responsavel.CPF = ResponsavelCadastro.CPF;
            Responsavel.RG = ResponsavelCadastro.RG;
            Responsavel.Email = ResponsavelCadastro.Email;
            Responsavel.Telefone = ResponsavelCadastro.Telefone;
            Responsavel.Celular = ResponsavelCadastro.Celular;
            Responsavel.DataNascimento = ResponsavelCadastro.DataNascimento;
            Responsavel.Login = ResponsavelCadastro.Login;
            Responsavel.Senha = ResponsavelCadastro.Senha;
            Responsavel.IdEmpresa = ResponsavelCadastro.IdEmpresa;
            Responsavel.IdSexo = ResponsavelCadastro.IdSexo;
            Responsavel.IdParentesco = ResponsavelCadastro.IdParentesco;

            // Replaces any previous list, so each call leaves exactly one address entry built from
            // ResponsavelCadastro.Endereco.
            Responsavel.ListaResponsavelEndereco = new System.Collections.Generic.List<ResponsavelEnderecoDTO>();
            ResponsavelEnderecoDTO responsavelEndereco = new ResponsavelEnderecoDTO();
            // This uses the cadastro id, which is the existing id on update. On insert,
            // InsertResponsavelEndereco builds a separate link using IdResponsavel instead.
            responsavelEndereco.IdResponsavel = ResponsavelCadastro.Id;
            responsavelEndereco.IdEndereco = ResponsavelCadastro.Endereco.Id;
            Responsavel.ListaResponsavelEndereco.Add(responsavelEndereco);

            // A new EnderecoDTO is created, and only the listed fields are copied. The cadastro
            // address id goes only into the link entry's IdEndereco above, not into this DTO.
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco = new QualeMex.Global.EnderecoDTO();
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.Logradouro = ResponsavelCadastro.Endereco.Logradouro;
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.Numero = ResponsavelCadastro.Endereco.Numero;
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.Complemento = ResponsavelCadastro.Endereco.Complemento;
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.Bairro = ResponsavelCadastro.Endereco.Bairro;
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.CEP = ResponsavelCadastro.Endereco.CEP;
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.IdTipoEndereco = ResponsavelCadastro.Endereco.IdTipoEndereco;
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.Cidade = ResponsavelCadastro.Endereco.Cidade;
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.UF = ResponsavelCadastro.Endereco.UF;
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.Latitude = ResponsavelCadastro.Endereco.Latitude;
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.Longitude = ResponsavelCadastro.Endereco.Longitude;
            Responsavel.ListaResponsavelEndereco.FirstOrDefault().Endereco.IdEmpresa = ResponsavelCadastro.Endereco.IdEmpresa;
        }
    }
}

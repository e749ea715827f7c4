/*
 * Holds the business rules for guardian records on top of ResponsavelRepositorio and the context's
 * Responsavels set. Each public method catches every exception and returns a Retorno instead, with
 * Sucesso false and a message that is either translated through DicionarioRepositorio or fixed
 * text. Most catch blocks also log the error through ErroBusiness first. InsertUpdateResponsavel
 * works on a context supplied by the caller, so it can run inside that caller's transaction.
 * ValidaDuplicidade and UpdateDadosPerfil each open a Context of their own.
 */
using MibeTec.Erros;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MibeTec.Sports
{
    /// <summary>
    /// Organiza as regras do responsavel
    /// </summary>
    public class ResponsavelBusiness : Base.BaseBusiness<ResponsavelDTO>
    {
        #region Propriedse

        /// <summary>
        /// Created once per business instance in the constructor, and used by every method that
        /// does not query a context directly.
        /// </summary>
        private readonly ResponsavelRepositorio _responsavelRepositorio;

        #endregion

        #region Construtor

        /// <summary>
        /// Construtor da classe
        /// </summary>
        public ResponsavelBusiness()
        {
            _responsavelRepositorio = new ResponsavelRepositorio();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Seleciona o responsavel por Id
        /// </summary>
        /// <param name="Id">Id do responsavel</param>
        /// <param name="IdUsuario">Id do usuario</param>        
        /// <param name="IdEmpresa">Id da Empresa</param>
        /// <returns></returns>
        public Retorno<ResponsavelDTO> SelectResponsavelPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ResponsavelDTO> resultado = new Retorno<ResponsavelDTO>();

            try
            {
                // The repository entity is mapped into the DTO through AutoMapper's DynamicMap, so
                // properties are matched by name.
                var responsavel = _responsavelRepositorio.SelectResponsavelPorId(Id);
                resultado.Data = AutoMapper.Mapper.DynamicMap<ResponsavelDTO>(responsavel);
            }
            catch (Exception erro)
            {
                // The error is logged under the calling user, and the caller receives only the
                // translated generic term, not the exception text.
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                resultado.Sucesso = false;
                resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return resultado;
        }

        /// <summary>
        /// Seleciona o cadastro do responsavel por Id
        /// </summary>
        /// <param name="Id">Id do responsavel</param>
        /// <param name="IdUsuario">Id do usuario</param>        
        /// <param name="IdEmpresa">Id da Empresa</param>
        /// <returns></returns>
        public Retorno<ResponsavelCadastroDTO> SelectResponsavelAlunoPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<ResponsavelCadastroDTO> resultado = new Retorno<ResponsavelCadastroDTO>();

            try
            {
                // Unlike the method above, the repository already returns the registration DTO, so
                // no mapping step is needed.
                resultado.Data = _responsavelRepositorio.SelectResponsavelAlunoPorId(Id);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                resultado.Sucesso = false;
                resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return resultado;
        }

        /// <summary>
        /// Ativa e Desativa o responsavel
        /// </summary>
        /// <param name="Id">O Id do responsavel</param>
        /// <param name="IdUsuario">Usuario logado</param>
        /// <param name="IdEmpresa">Id da empresa</param>
        /// <returns></returns>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno resultado = new Retorno();
            try
            {
                _responsavelRepositorio.AtivarDesativar(Id);

                // Success reuses the term txtRegistroCadastrado for both activation and
                // deactivation.
                resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception erro)
            {
                // This log entry records no user, unlike the select methods, even though IdUsuario
                // is available.
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);
                resultado.Sucesso = false;
                resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return resultado;
        }

        /// <summary>
        /// Seleciona os responsaveis por filtro
        /// </summary>
        /// <param name="IdUsuario">Id do usuario</param>
        /// <param name="IdEmpresa">Id da empresa</param>
        /// <param name="CampoBusca">Texto de busca</param>
        /// <returns></returns>
        public Retorno<List<ResponsavelDTO>> SelectResponsavel(int IdUsuario, int IdEmpresa, string CampoBusca)
        {
            Retorno<List<ResponsavelDTO>> resultado = new Retorno<List<ResponsavelDTO>>();

            try
            {
                // Filtering by company and search text happens in the repository. This method only
                // maps the list and turns errors into a Retorno.
                var responsavel = _responsavelRepositorio.SelectResponsavel(IdEmpresa, CampoBusca);

                resultado.Data = AutoMapper.Mapper.DynamicMap<List<ResponsavelDTO>>(responsavel);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                resultado.Sucesso = false;
                resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }

            return resultado;
        }


        /// <summary>
        /// Processa a ação de insert/update das informações do responsavel
        /// </summary>
        /// <param name="contexto">Contexto selecionado</param>
        /// <param name="Responsavel">O objeto de DTO do responsavel</param>
        /// <returns></returns>
        public Retorno<int> InsertUpdateResponsavel(Context contexto, ResponsavelDTO Responsavel)
        {
            Retorno<int> resultado = new Retorno<int>();
            try
            {
                // Looked up before the branch, so the same query also runs for a new guardian,
                // whose Id matches no row.
                WellaNix.Sports.Responsavel responsavel = contexto.Responsavels.Where(f => f.Id == Responsavel.Id).FirstOrDefault();
                // A positive Id means update. An Id with no matching row leaves responsavel null,
                // so the first assignment throws, and the catch below returns txtOcorreuErro.
                if (Responsavel.Id > 0)
                {
                    responsavel.Id = Responsavel.Id;
                    responsavel.Nome = Responsavel.Nome;
                    // CPF and RG lose their dots and hyphens before they are stored, so
                    // "111.222.333-44" becomes "11122233344". A null CPF or RG throws here and
                    // ends in the catch.
                    responsavel.CPF = Responsavel.CPF.Replace(".", "").Replace("-", "");
                    responsavel.RG = Responsavel.RG.Replace(".", "").Replace("-", "");
                    responsavel.Email = Responsavel.Email;
                    responsavel.Telefone = Responsavel.Telefone;
                    responsavel.Celular = Responsavel.Celular;
                    responsavel.DataNascimento = Responsavel.DataNascimento;
                    responsavel.IdSexo = Responsavel.IdSexo;
                    responsavel.IdParentesco = Responsavel.IdParentesco;
                    // Stamps the current local time. The update path leaves Login, Senha, Foto and
                    // IdEmpresa unchanged and never sets resultado.Data.
                    responsavel.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    // Saving through the caller's context means the change commits or rolls back
                    // with the caller's transaction.
                    contexto.SaveChanges();
                    resultado.Sucesso = true;
                    resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Responsavel.IdEmpresa, "txtRegistroAlterado");
                }
                else
                {
                    // The duplicate check compares the stripped CPF within the same company. It
                    // runs on a separate Context outside the caller's transaction, so it only sees
                    // rows that are already committed.
                    if (ValidaDuplicidade(Responsavel.CPF.Replace(".", "").Replace("-", ""), Responsavel.IdEmpresa, Responsavel.Id))
                    {
                        resultado.Sucesso = false;
                        resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Responsavel.IdEmpresa, "txtRegistroDuplicado");
                        return resultado;
                    }

                    // resultado.Data takes the Id of the entity that Save returns.
                    // ProcessoInsertUpdateResponsavel relies on this Id and on the
                    // txtRegistroCadastrado message to recognise an insert.
                    WellaNix.Sports.Responsavel responsavelIncluir = _responsavelRepositorio.Save(contexto, InsertEntidade(Responsavel));
                    resultado.Data = responsavelIncluir.Id;
                    resultado.Sucesso = true;
                    resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Responsavel.IdEmpresa, "txtRegistroCadastrado");
                }
            }
            catch (Exception)
            {
                resultado.Sucesso = false;
                resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Responsavel.IdEmpresa, "txtOcorreuErro");
            }

            return resultado;
        }

        /// <summary>
        /// Insere os dados na tabela responsavel
        /// </summary>
        /// <param name="Responsavel">O objeto com as informações de Responsavel</param>
        /// <returns>Retorna o objeto populado de responsavel</returns>
        private Responsavel InsertEntidade(ResponsavelDTO Responsavel)
        {
            // Builds a new entity marked active with an inclusion timestamp. Login is the stripped
            // CPF, not the Login field of the DTO.
            WellaNix.Sports.Responsavel responsavel = new WellaNix.Sports.Responsavel()
            {
                Nome = Responsavel.Nome,
                CPF = Responsavel.CPF.Replace(".", "").Replace("-", ""),
                RG = Responsavel.RG.Replace(".", "").Replace("-", ""),
                Email = Responsavel.Email,
                Telefone = Responsavel.Telefone,
                Celular = Responsavel.Celular,
                DataNascimento = Responsavel.DataNascimento,
                Foto = Responsavel.Foto,
                Login = Responsavel.CPF.Replace(".", "").Replace("-", ""),
                Senha = Responsavel.CPF.Replace(".", "").Replace("-", ""),
                IdEmpresa = Responsavel.IdEmpresa,
                IdSexo = Responsavel.IdSexo,
                IdParentesco = Responsavel.IdParentesco,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return responsavel;
        }

        /// <summary>
        /// Valida se existe o CPF repetido
        /// </summary>
        /// <param name="cpf">Cpf da pessoa</param>
        /// <param name="idEmpresa">Id da empresa</param>
        /// <param name="id">Id da pessoa caso seja uma alteração</param>
        /// <returns>Se for duplicado retorna TRUE</returns>
        private bool ValidaDuplicidade(string cpf, int idEmpresa, int id)
        {
            bool resultado = false;
            using (Context contexto = new Context())
            {
                // The query is materialised before the own-Id filter, so that filter runs in
                // memory over every row in the company with this CPF.
                var cpfEncontrado = contexto.Responsavels.Where(f => f.CPF == cpf && f.IdEmpresa == idEmpresa).ToList();
                // The caller's own row is excluded only when an Id is given. For example, CPF
                // 11122233344 found only on row 5, checked with id 5, counts as no duplicate.
                if (id != 0)
                {
                    cpfEncontrado = cpfEncontrado.Where(w => w.Id != id).ToList();
                }

                if (cpfEncontrado.Count() > 0)
                {
                    resultado = true;
                }
            }

            return resultado;
        }

        /// <summary>
        /// alterar imagem de perfil do responsavel
        /// </summary>
        /// <param name="IdResponsavel">Id do responsavel</param>
        /// <returns></returns>
        public Retorno<string> UpdateImagemPerfil(int IdResponsavel, string imagem, string caminhoSelectImagem, string caminhoInsertImagem)
        {
            Retorno<string> resultado = new Retorno<string>();
            try
            {
                var response = _responsavelRepositorio.GetById(IdResponsavel);
                string imagemAntiga = response.Foto;
                response.Foto = imagem;
                // The new file name is saved before the old file is removed. A failing save
                // reaches the catch and leaves the old file in place.
                _responsavelRepositorio.Save(response);
                // The caller gets the public path, built from caminhoSelectImagem plus the new
                // name. Deletion instead uses caminhoInsertImagem, the storage folder.
                resultado.Data = caminhoSelectImagem + imagem;

                // With no earlier photo, the combined path names only the folder. File.Exists
                // returns false for a directory, so nothing is deleted.
                if (System.IO.File.Exists(caminhoInsertImagem + imagemAntiga))
                {
                    System.IO.File.Delete(caminhoInsertImagem + imagemAntiga);
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);
                resultado.Sucesso = false;
                resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return resultado;
        }

        /// <summary>
        /// alterar senha no banco de dados
        /// </summary>
        /// <param name="IdResponsavel">id do responsavel</param>
        /// <param name="SenhaAntiga">senha antiga do responsavel</param>
        /// <param name="SenhaNova">nova senha do responsavel</param>
        /// <param name="SenhaConfirmacao">confirmação da nova senha</param>
        /// <returns></returns>
        public Retorno AlterarSenhaResponsavel(int IdResponsavel, string SenhaAntiga, string SenhaNova, string SenhaConfirmacao)
        {
            Retorno resultado = new Retorno();

            try
            {
                // The two new passwords must match exactly, using ordinal string equality. Only
                // then is the repository called.
                if (SenhaNova == SenhaConfirmacao)
                {
                    // On this path the repository's Retorno replaces the local one completely, so
                    // its Sucesso and Mensagem are what the caller sees.
                    resultado = _responsavelRepositorio.AlterarSenhaResponsavel(IdResponsavel, SenhaAntiga, SenhaNova);
                }
                else
                {
                    resultado.Sucesso = false;
                    resultado.Mensagem = "As senhas digitadas não são iguais!";
                }
            }
            catch (Exception)
            {
                resultado.Sucesso = false;
                resultado.Mensagem = "Ocorreu um erro ao alterar a senha!";
            }

            return resultado;
        }

        /// <summary>
        /// reseta a senha do responsavel
        /// </summary>
        /// <param name="IdEmpresa">Id da empresa</param>
        /// <param name="Login">Login do responsavel</param>
        /// <returns></returns>
        public Retorno ResetarSenha(int IdEmpresa, string Login)
        {
            Retorno resultado = new Retorno();

            try
            {
                // Whatever the repository returns is passed straight to the caller. Only an
                // exception gets the fixed message below.
                resultado = _responsavelRepositorio.ResetarSenha(IdEmpresa, Login);
            }
            catch (Exception)
            {
                resultado.Sucesso = false;
                resultado.Mensagem = "Ocorreu um erro ao resetar a senha!";
            }

            return resultado;
        }

        /// <summary>
        /// Atualiza dados básicos do responsavel
        /// </summary>
        /// <param name="Responsavel">Informações do responsavel</param>
        /// <returns></returns>
        public Retorno UpdateDadosPerfil(CadastroAlunoResponsavelDTO Responsavel)
        {
            Retorno resultado = new Retorno();

            // Opens its own context with no transaction, so SaveChanges below commits at once.
            using (Context contexto = new Context())
            {
                try
                {
                    WellaNix.Sports.Responsavel responsavel = contexto.Responsavels.Where(f => f.Id == Responsavel.Id).FirstOrDefault();
                    if (responsavel != null)
                    {
                        // Partial update: a string overwrites the stored value only when it is
                        // non-empty, and an Id only when it has a value. A blank field therefore
                        // keeps the old value and cannot clear it.
                        if (!string.IsNullOrEmpty(Responsavel.CPF))
                        {
                            responsavel.CPF = Responsavel.CPF.Replace(".", "").Replace("-", "");
                        }
                        if (!string.IsNullOrEmpty(Responsavel.RG))
                        {
                            responsavel.RG = Responsavel.RG.Replace(".", "").Replace("-", "");
                        }
                        if (!string.IsNullOrEmpty(Responsavel.Email))
                        {
                            responsavel.Email = Responsavel.Email;
                        }
                        if (!string.IsNullOrEmpty(Responsavel.Telefone))
                        {
                            responsavel.Telefone = Responsavel.Telefone;
                        }
                        if (!string.IsNullOrEmpty(Responsavel.Celular))
                        {
                            responsavel.Celular = Responsavel.Celular;
                        }
                        if (!string.IsNullOrEmpty(Responsavel.DataNascimento))
                        {
                            responsavel.DataNascimento = Responsavel.DataNascimento;
                        }
                        if (Responsavel.IdSexo.HasValue)
                        {
                            responsavel.IdSexo = Responsavel.IdSexo.Value;
                        }
                        if (Responsavel.IdParentesco.HasValue)
                        {
                            responsavel.IdParentesco = Responsavel.IdParentesco.Value;
                        }
                        // Every successful update sets this timestamp, even when no field changed.
                        responsavel.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        contexto.SaveChanges();

                        resultado.Sucesso = true;
                        resultado.Mensagem = "Dados atualizados com sucesso!";
                    }
                    else
                    {
                        // A missing guardian gets the same message as an exception, so callers
                        // cannot tell the two cases apart.
                        resultado.Sucesso = false;
                        resultado.Mensagem = "Ocorreu um erro ao atualizar os dados!";
                    }
                }
                catch (Exception)
                {
                    resultado.Sucesso = false;
                    resultado.Mensagem = "Ocorreu um erro ao atualizar os dados!";
                }
            }

            return resultado;
        }

        #endregion
    }
}

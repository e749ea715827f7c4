/*
 * Exposes user, password, terms-acceptance and agenda operations to the web layer by passing each
 * call to a new business object and repackaging its Retorno. Most methods share one shape: on
 * success they copy Data, on failure they copy Mensagem and set Sucesso to false, and any
 * exception becomes a fixed message, so the caller gets a Retorno instead of an exception. The
 * profile image path read at construction goes to the SelectLoginWeb, SelectUsuario and
 * SelectUsuarioChat business calls. SalvarAgendaUsuario runs its checks before its try block, and
 * InsertAgendaIntegracaoGoogle has no try block, so exceptions there reach the caller.
 */
using MibeTec.Global;
using MibeTec.Usuarios;
using QualeMex.Global;
using QualeMex.Integracao.GoogleAgenda;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;

namespace BririRex.Web.Usuario
{
    public class ServiceWebUsuario : IServiceWebUsuario
    {
        /// <summary>
        /// Value of the UrlSelectImagemPerfil app setting; this is null if the key is absent, and
        /// it is passed on unchanged.
        /// </summary>
        private string caminhoImagem;
        /// <summary>
        /// Value of the UrlSelectImagemValidacaoFacial app setting.
        /// </summary>
        private string caminhoImagemValidacaoFacial;

        /// <summary>
        /// Both settings are read once here and then stay fixed for the life of the instance; no
        /// method rereads the configuration.
        /// </summary>
        public ServiceWebUsuario()
        {
            caminhoImagem = ConfigurationManager.AppSettings["UrlSelectImagemPerfil"];
            caminhoImagemValidacaoFacial = ConfigurationManager.AppSettings["UrlSelectImagemValidacaoFacial"];
        }

        public Retorno<SelectLoginDTO> SelectLogin(string login, string senha)
        {
            // Sucesso is set explicitly only on failure, so on success it keeps whatever value a
            // new Retorno starts with.
            Retorno<SelectLoginDTO> retorno = new Retorno<SelectLoginDTO>();
            try
            {
                // A new UsuarioBusiness is created for each call; no business object is kept in a
                // field between calls.
                Retorno<SelectLoginDTO> ret = (new UsuarioBusiness()).SelectLogin(login, senha);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Usuário";
            }
            return retorno;
        }
        
        public Retorno<SelectLoginWebDTO> SelectLoginWeb(string login, string senha)
        {
            Retorno<SelectLoginWebDTO> retorno = new Retorno<SelectLoginWebDTO>();
            try
            {
                // Unlike SelectLogin, this call also passes the profile image path to the business
                // layer.
                Retorno<SelectLoginWebDTO> ret = (new UsuarioBusiness()).SelectLoginWeb(login, senha, caminhoImagem);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    // Data is copied on failure too, so whatever the business layer put in it
                    // reaches the caller even when Sucesso is false.
                    retorno.Data = ret.Data;
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Usuário";
            }
            return retorno;
        }

        public Retorno<UsuarioDTO> SelectUsuario(int idUsuario)
        {
            Retorno<UsuarioDTO> retorno = new Retorno<UsuarioDTO>();
            try
            {
                // Follows the same copy rule as SelectLogin; the image path goes along as the
                // second argument.
                Retorno<UsuarioDTO> ret = (new UsuarioBusiness()).SelectUsuario(idUsuario, caminhoImagem);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Usuário";
            }
            return retorno;
        }
        
        public Retorno<DataSet> SelectUsuarioDetalhado(int idUsuario)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // The DataSet is passed through as a reference; this layer does not read its
                // tables.
                Retorno<DataSet> ret = (new UsuarioBusiness()).SelectUsuarioDetalhado(idUsuario);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Usuário";
            }
            return retorno;
        }

        public Retorno<List<UsuarioChatDTO>> SelectUsuarioChat(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<UsuarioChatDTO>> retorno = new Retorno<List<UsuarioChatDTO>>();
            try
            {
                // Data receives the business list itself, assigned by reference, not a new list.
                Retorno<List<UsuarioChatDTO>> ret = (new UsuarioBusiness()).SelectUsuarioChat(IdEmpresa, IdUsuario, caminhoImagem);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Usuário";
            }
            return retorno;
        }

        public Retorno<UsuarioDTO> SelectUsuarioPorCodigo(int IdEmpresa, int IdUsuario, string Codigo)
        {
            Retorno<UsuarioDTO> retorno = new Retorno<UsuarioDTO>();
            try
            {
                // Codigo is forwarded without checks, so a null or empty string reaches the
                // business layer as it is.
                Retorno<UsuarioDTO> ret = (new UsuarioBusiness()).SelectUsuarioPorCodigo(IdEmpresa, IdUsuario, Codigo);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Usuário";
            }
            return retorno;
        }

        public Retorno<string> SelectUsuarioEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<string> retorno = new Retorno<string>();
            try
            {
                Retorno<string> ret = (new UsuarioBusiness()).SelectUsuarioEmpresa(IdEmpresa, IdUsuario);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Usuário";
            }
            return retorno;
        }

        public Retorno<List<UsuarioDTO>> SelectUsuarioPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<UsuarioDTO>> retorno = new Retorno<List<UsuarioDTO>>();
            try
            {
                Retorno<List<UsuarioDTO>> ret = (new UsuarioBusiness()).SelectUsuarioPorEmpresa(IdEmpresa, IdUsuario);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Usuário";
            }
            return retorno;
        }

        public Retorno<DataSet> SelectCadastroUsuario(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret = (new UsuarioBusiness()).SelectCadastroUsuario(IdEmpresa, IdUsuario, Status, CampoBusca);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    // ret.Sucesso is always false in this branch, so this has the same effect as
                    // assigning false as the methods above do.
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar usuário";
            }
            return retorno;
        }

        public Retorno<DataSet> SelectCadastroUsuarioPorCliente(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca, int[] Cliente)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Cliente is forwarded as given, so a null or empty array reaches the business
                // layer unchanged.
                Retorno<DataSet> ret = (new UsuarioBusiness()).SelectCadastroUsuarioPorCliente(IdEmpresa, IdUsuario, Status, CampoBusca, Cliente);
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
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar usuário";
            }
            return retorno;
        }

        public Retorno AtivarDesativarUsuario(int idUsuario)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The non-generic Retorno also carries Data, which is copied only on success.
                Retorno ret = (new UsuarioBusiness()).AtivarDesativarUsuario(idUsuario);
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
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";
            }
            return retorno;
        }

        /// <summary>
        /// Adds a client to a user's agenda for one day, after two checks that run in a fixed
        /// order. A duplicate for the same user, client and date ends the call with Sucesso true,
        /// and an absence recorded for that date ends it with Sucesso false. Only when neither
        /// applies does the processing run.
        /// </summary>
        public Retorno SalvarAgendaUsuario(int IdUsuario, int IdCliente, DateTime DataReferencia, int IdTipoFuncionalidade, int Ordem, int idTipoAgendaRoteiro,int? idTipoLocalizacaoAgenda)
        {
            Retorno retorno = new Retorno();

            AgendaBusiness agendaBusiness = new AgendaBusiness();

            // Both checks sit outside the try block, so an exception from either one is not turned
            // into a Retorno.
            bool validaDuplicidade = agendaBusiness.ValidaDuplicidade(IdUsuario, IdCliente, DataReferencia);
            if (validaDuplicidade)
            {
                // A duplicate is reported as success, so a caller that reads only Sucesso sees
                // true although no entry is added by this call.
                retorno.Sucesso = true;
                retorno.Mensagem = "O Cliente selecionado já foi incluído para este dia!";
                return retorno;
            }

            // Runs only when no duplicate was found, so a duplicate on a day that also has an
            // absence still returns Sucesso true.
            bool validaAfastamento = agendaBusiness.ValidaAfastamento(IdUsuario, IdCliente, DataReferencia);
            if (validaAfastamento)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "O usuário tem afastamento cadastrado para a data!";
                return retorno;
            }

            try
            {
                // The sixth constructor argument is always false on this path; the other values
                // are forwarded as received, including a null idTipoLocalizacaoAgenda.
                Retorno ret = (new ProcessoAgendaUsuarioBusiness(IdUsuario, IdCliente, DataReferencia, IdTipoFuncionalidade, Ordem, false, idTipoAgendaRoteiro, idTipoLocalizacaoAgenda)).Processar();
                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    // On success the business message is replaced by this fixed confirmation.
                    retorno.Mensagem = "Agenda incluída com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir Agenda";
            }
            return retorno;
        }

        /// <summary>
        /// Looks up the user-client agenda entry for the date and, when that lookup succeeds, sends
        /// the matching agenda to Google. The returned Retorno is the lookup's own, with its int in
        /// Data, whatever happens in the Google step.
        /// </summary>
        public Retorno<int> InsertAgendaIntegracaoGoogle(int IdUsuario, int IdCliente, DateTime DataReferencia)
        {
            Retorno<int> retorno = (new AgendaBusiness()).SelectUsuarioCliente(IdUsuario, IdCliente, DataReferencia);
            if (retorno.Sucesso)
            {
                Retorno<GoogleAgendaDTO> ret = new AgendaBusiness().SelectAgendaIntegracaoGoogle(retorno.Data);
                // The Google insert runs only when the integration query succeeded and returned
                // data. Its result is not read, and an exception from it or from either lookup
                // reaches the caller.
                if (ret.Sucesso && ret.Data != null)
                    new MibeTec.Integracao.GoogleAgenda.GoogleAgendaBusiness().InsereAgendaGoogleAPI(ret.Data);
            }
            return retorno;
        }
        
        public Retorno DesativarUsuarioClienteAgenda(int idUsuarioClienteAgenda)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Follows the same copy rule as the user methods; only the catch message is
                // specific to the agenda.
                Retorno ret = (new AgendaBusiness()).DesativarUsuarioClienteAgenda(idUsuarioClienteAgenda);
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
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao desativar agenda!";
            }
            return retorno;
        }

        public Retorno ExcluirUsuarioClienteAgendaFixoDia(int idUsuarioClienteAgenda)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Uses the same catch message as DesativarUsuarioClienteAgenda, so the two
                // failures cannot be told apart by their text.
                Retorno ret = (new AgendaBusiness()).ExcluirUsuarioClienteAgendaFixoDia(idUsuarioClienteAgenda);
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
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao desativar agenda!";
            }
            return retorno;
        }

        public Retorno<List<EnderecoDTO>> SelectUsuarioEnderecoLatLong(int IdUsuario)
        {
            Retorno<List<EnderecoDTO>> retorno = new Retorno<List<EnderecoDTO>>();
            try
            {
                // A business failure keeps its own message; the fixed text about addresses appears
                // only when an exception is thrown.
                Retorno<List<EnderecoDTO>> ret = (new UsuarioBusiness()).SelectUsuarioEnderecoLatLong(IdUsuario);
                if (ret.Sucesso)
                {
                    retorno.Data = ret.Data;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar endereços";
            }
            return retorno;
        }

        /// <summary>
        /// The old, new and confirmation passwords are all forwarded; this method does not compare
        /// them itself.
        /// </summary>
        public Retorno AlterarSenhaUsuario(int IdUsuario, string SenhaAntiga, string SenhaNova, string SenhaConfirmacao)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno ret = (new UsuarioBusiness()).AlterarSenhaUsuario(IdUsuario, SenhaAntiga, SenhaNova, SenhaConfirmacao);
                if (ret.Sucesso)
                {
                    // On success only Sucesso and a fixed message are set, and Data from the
                    // business result is not copied.
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "Senha alterada com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a senha";
            }
            return retorno;
        }

        /// <summary>
        /// Resets the password by user id, while ResetarSenhaApp calls the ResetarSenha overload
        /// that takes a CPF string; both report success with the same fixed text as
        /// AlterarSenhaUsuario.
        /// </summary>
        public Retorno ResetarSenhaPortal(int IdUsuario)
        {
            Retorno retorno = new Retorno();
            try
            {
                Retorno ret = (new UsuarioBusiness()).ResetarSenha(IdUsuario);
                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "Senha alterada com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a senha";
            }
            return retorno;
        }

        public Retorno ResetarSenhaApp(string CPF)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The CPF is passed as received, with no formatting, trimming or null check here.
                Retorno ret = (new UsuarioBusiness()).ResetarSenha(CPF);
                if (ret.Sucesso)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = "Senha alterada com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a senha";
            }
            return retorno;
        }

        /// <summary>
        /// Passes the acceptance record to the business layer and copies only Sucesso and Mensagem
        /// back to the caller.
        /// </summary>
        public Retorno InsertAceiteTermos(AceiteTermosDTO aceiteTermos)
        {
            Retorno retorno = new Retorno();

            try
            {
                Retorno ret = (new AceiteTermosBusiness()).InsertAceiteTermos(aceiteTermos);
                // Both branches copy the same two fields, so a null Data does not change the
                // result, and Data itself is never copied.
                if (ret.Sucesso && ret.Data != null)
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ret.Sucesso;
                    retorno.Mensagem = ret.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a avaliação";
            }
            return retorno;
        }
    }
}

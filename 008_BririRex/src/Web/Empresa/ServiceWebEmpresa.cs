/*
 * Web-facing company service that wraps EmpresaBusiness, DesignerEmpresaBusiness,
 * EmpresaBibliotecaBusiness and two process classes, and hands back their results as Retorno
 * values. The read and toggle methods copy Data on success and pass the business flag and message
 * through on failure. The insert and update methods replace the business message with fixed texts.
 * Every method catches all exceptions and returns Sucesso false with a fixed Portuguese message,
 * so no exception reaches the caller. File and image path settings are read once in the
 * constructor, and the library path is passed to the business layer with each library query.
 */
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Global;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace BririRex.Web.Empresa
{
    public class ServiceWebEmpresa : IServiceWebEmpresa
    {
        private string caminhoImagemProduto;
        private string caminhoArquivo;
        private string caminhoImagemPerfil;
        private string caminhoIcones;
        /// <summary>
        /// Library path setting, passed with the company id to
        /// EmpresaBusiness.SelectEmpresaBiblioteca.
        /// </summary>
        private string caminhoImagemEmpresaBiblioteca;

        public ServiceWebEmpresa()
        {
            caminhoImagemProduto = ConfigurationManager.AppSettings["UrlSelectImagemProduto"];
            caminhoImagemPerfil = ConfigurationManager.AppSettings["UrlSelectImagemPerfil"];
            caminhoArquivo = ConfigurationManager.AppSettings["UrlSelectArquivos"];
            caminhoIcones = ConfigurationManager.AppSettings["UrlSelectIcones"];
            caminhoImagemEmpresaBiblioteca = ConfigurationManager.AppSettings["UrlSelectEmpresaBiblioteca"];
        }

        /// <summary>
        /// CampoBusca is passed unchanged to the business layer. On success only Data is copied, so
        /// Mensagem keeps its constructed value.
        /// </summary>
        public Retorno<List<EmpresaDTO>> SelectEmpresa(int IdCompanhia, int IdUsuario, string CampoBusca)
        {
            Retorno<List<EmpresaDTO>> retorno = new Retorno<List<EmpresaDTO>>();

            try
            {
                var resposta = new EmpresaBusiness().SelectEmpresa(IdCompanhia, IdUsuario, CampoBusca);

                if (resposta.Sucesso)
                {
                    retorno.Data = resposta.Data;
                }
                else
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de empresas";

            }

            return retorno;
        }

        /// <summary>
        /// Same pass-through pattern as SelectEmpresa, for a single company.
        /// </summary>
        public Retorno<EmpresaDTO> SelectEmpresaPorId(int Id, int IdUsuario)
        {
            Retorno<EmpresaDTO> retorno = new Retorno<EmpresaDTO>();

            try
            {
                var resposta = new EmpresaBusiness().SelectEmpresaPorId(Id, IdUsuario);

                if (resposta.Sucesso)
                {
                    retorno.Data = resposta.Data;
                }
                else
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a empresa";
            }

            return retorno;
        }

        /// <summary>
        /// The non-generic Retorno still carries Data, and it is copied from the business result on
        /// success.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                var resposta = new EmpresaBusiness().AtivarDesativar(Id);

                if (resposta.Sucesso)
                {
                    retorno.Data = resposta.Data;
                }
                else
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da empresa!";
            }
            
            return retorno;
        }

        /// <summary>
        /// All nine inputs go to ProcessoCadastroEmpresa, which does the work in one Processar
        /// call. The process's own message is dropped, and a failed result and an exception produce
        /// the same text, so the caller cannot tell them apart.
        /// </summary>
        public Retorno InsertEmpresa(EmpresaDTO empresa, DesignerEmpresaDTO designerEmpresa,
            QualeMex.Cargos.CargoDTO cargo, CanalCadastroDTO canal, DiretoriaCadastroDTO diretoria,
            RegionalCadastroDTO regional, FilialCadastroDTO filial,
            QualeMex.Usuarios.UsuarioCadastroDTO usuario, int[] listaFuncionalidade)
        {
            Retorno retorno = new Retorno();

            try
            {
                var processo = new ProcessoCadastroEmpresa(empresa, designerEmpresa, cargo, canal, diretoria, regional, filial, usuario, listaFuncionalidade);

                var resposta = processo.Processar();

                if (resposta.Sucesso)
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = "Empresa salva com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a empresa";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a empresa";
            }
            
            return retorno;
        }

        /// <summary>
        /// Runs ProcessoUpdateEmpresa with the company and designer data. As with the insert, any
        /// failure or exception yields one fixed message.
        /// </summary>
        public Retorno UpdateEmpresa(EmpresaDTO empresa, DesignerEmpresaDTO designerEmpresa)
        {
            Retorno retorno = new Retorno();

            try
            {
                var processo = new ProcessoUpdateEmpresa(empresa, designerEmpresa);

                var resposta = processo.Processar();

                if (resposta.Sucesso)
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = "Empresa alterada com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao alterar a empresa";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a empresa";
            }

            return retorno;
        }

        /// <summary>
        /// Same pass-through pattern, reading the designer record by company id and user id.
        /// </summary>
        public Retorno<DesignerEmpresaDTO> SelectDesignerEmpresaPorIdEmpresa(int IdEmpresa, int IdUsuario)
        {
            Retorno<DesignerEmpresaDTO> retorno = new Retorno<DesignerEmpresaDTO>();

            try
            {
                var resposta = new DesignerEmpresaBusiness().SelectDesignerEmpresaPorIdEmpresa(IdEmpresa, IdUsuario);

                if (resposta.Sucesso)
                {
                    retorno.Data = resposta.Data;
                }
                else
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a empresas";
            }

            return retorno;
        }

        /// <summary>
        /// Copies Data on success. The exception text is the same status-change message used by
        /// AtivarDesativar.
        /// </summary>
        public Retorno DesativarDesignerEmpresa(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                var resposta = new DesignerEmpresaBusiness().Desativar(Id);

                if (resposta.Sucesso)
                {
                    retorno.Data = resposta.Data;
                }
                else
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da empresa!";
            }

            return retorno;
        }

        /// <summary>
        /// Same as SelectEmpresa, but it also hands the configured library path to the business
        /// call.
        /// </summary>
        public Retorno<List<EmpresaBibliotecaDTO>> SelectEmpresaBiblioteca(int IdEmpresa)
        {
            Retorno<List<EmpresaBibliotecaDTO>> retorno = new Retorno<List<EmpresaBibliotecaDTO>>();

            try
            {
                var resposta = new EmpresaBusiness().SelectEmpresaBiblioteca(IdEmpresa, caminhoImagemEmpresaBiblioteca);

                if (resposta.Sucesso)
                {
                    retorno.Data = resposta.Data;
                }
                else
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de empresas";

            }

            return retorno;
        }

        /// <summary>
        /// Unlike the other Data-copying methods here, this one also sets a fixed file-removed
        /// message on success.
        /// </summary>
        public Retorno AtivarDesativarEmpresaBiblioteca(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                var resposta = new EmpresaBibliotecaBusiness().AtivarDesativar(Id);

                if (resposta.Sucesso)
                {
                    retorno.Data = resposta.Data;
                    retorno.Mensagem = "Arquivo removido com sucesso!";
                }
                else
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status da empresa!";
            }

            return retorno;
        }

        /// <summary>
        /// The business message is replaced: success and failure each get a fixed company-save
        /// text, and an exception gets the same text as a failure.
        /// </summary>
        public Retorno InsertEmpresaBiblioteca(EmpresaBibliotecaDTO empresaBiblioteca)
        {
            Retorno retorno = new Retorno();

            try
            {
                var resposta = new EmpresaBibliotecaBusiness().InsertEmpresaBiblioteca(empresaBiblioteca);

                if (resposta.Sucesso)
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = "Empresa salva com sucesso";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a empresa";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a empresa";
            }
            return retorno;
        }
    }
}
